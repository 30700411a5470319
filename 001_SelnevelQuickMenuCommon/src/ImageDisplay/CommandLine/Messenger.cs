using System;
using System.Net.Configuration;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Messaging;
using Selnevel.QuickMenu.Utility;

namespace Selnevel.QuickMenu.Common.ImageDisplay.CommandLine
{
public class Messenger : MarshalByRefObject
{
	#region public event

	public delegate void ReceivedEventHandler(Information information);

	public event ReceivedEventHandler Received;

	#endregion

	#region public property

	public const string IpcUri = "ShowcaseMessage";

	public static string IpcPortName
	{
		get
		{
			return string.Format(
				"SelnevelQuickMenuShowcaseMessagePort - {0}",
				Sid.GetLogOnUserSid());
		}
	}

	public static string ObjectUrl
	{
		get { return "ipc://" + IpcPortName + "/" + IpcUri; }
	}

	#endregion

	#region public method

	public void SendInformation(Information CommandLineInformation)
	{
		Received(CommandLineInformation);
	}

	/// <summary>
	/// Returning null gives the object an infinite remoting lease, so it is not disconnected after
	/// idle time.
	/// </summary>
	public override object InitializeLifetimeService()
	{
		return null;
	}

	#endregion
}
}
