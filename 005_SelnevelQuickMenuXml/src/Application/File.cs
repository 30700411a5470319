/*
 * Parses one application definition XML into an Info object for Manager, which constructs the
 * instance and then calls GetInfo. The constructor loads the document through Parser.LoadXml and
 * keeps the file name without extension as the application ID. GetInfo walks the app_inf root: it
 * reads the required revision, name and app_os, then the optional func_type and parameter, then
 * every func under func_set, and finally the optional checkmod_inf, exec_inf and display-name
 * children. Each Function is stamped with the same application ID as BaseAppName. A missing
 * required child element surfaces as NullReferenceException, and a non-numeric number surfaces as
 * FormatException from int.Parse.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using Selnevel.QuickMenu.Utility;

namespace Selnevel.QuickMenu.Xml.Application
{
	/// <summary>
	/// アプリケーションフォルダ配下のXMLファイルに対して、操作を行うクラス
	/// </summary>
	/// <remarks>
	/// AppInfoフォルダ配下のXMLファイルの解析処理を提供する
	/// Manager.csクラスにより生成・解析される
	/// </remarks>
	internal class File : Parser
	{
		/// <summary>
		/// アプリケーションID
		/// </summary>
		private string ApplicationID;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="filePath">XMLファイルパス</param>
		internal File(string filePath)
		{
			this.LoadXml(filePath);
			// The ID is the bare file name, so "...\Xml\abc.xml" gives "abc". Manager builds the
			// path as AppName + ".xml", so this ID equals the cache key it stores under.
			ApplicationID = System.IO.Path.GetFileNameWithoutExtension(filePath);
		}

		/// <summary>
		/// アプリケーション情報の取得
		/// </summary>
		/// <returns></returns>
		internal Info GetInfo()
		{
			// On the document, the relative path "app_inf" matches only a root element with that
			// name. A root with any other name yields null, and the cast null then fails on its
			// first member access.
			return GetInfo((XmlElement)this._Xml.SelectSingleNode("app_inf"));
		}

		/// <summary>
		/// アプリケーション情報の取得
		/// </summary>
		/// <param name="ParentElement">取得元となるノードの親ノード</param>
		/// <returns></returns>
		private Info GetInfo(XmlElement ParentElement)
		{
			Info application = new Info();
			// revision, name and app_os must all exist; SelectSingleNode returns null for a
			// missing one, and InnerText on it throws.
			application.Revision = new Xml.Version(ParentElement.SelectSingleNode("revision").InnerText);
			application.Name = ParentElement.SelectSingleNode("name").InnerText;
			application.OS = ParentElement.SelectSingleNode("app_os").InnerText;

			XmlNode node = ParentElement.SelectSingleNode("func_type");
			// An absent func_type gives 0. A present but non-numeric or empty one throws
			// FormatException.
			application.FunctionType = node == null ? 0 : Int32.Parse(ParentElement.SelectSingleNode("func_type").InnerText);
			application.ID = this.ApplicationID;
			XmlElement ParameterElement = (XmlElement)ParentElement.SelectSingleNode("parameter");
			// When there is no parameter element, Parameter keeps whatever default Info gives it.
			if (ParameterElement != null)
			{
			application.Parameter = ParameterElement.InnerText;
			}
			application.Functions = GetFunctions(ParentElement);

			// Runs after functions are read and returns the same Info, filled with any optional
			// blocks found.
			application = GetOptionalNodes(application, ParentElement);

			return application;
		}

		/// <summary>
		/// オプションノード情報取得
		/// </summary>
		/// <param name="application">アプリケーション情報</param>
		/// <param name="element">要素</param>
		/// <returns></returns>
		private Info GetOptionalNodes(Info application, XmlElement element)
		{
			// Children are visited in document order, and text, comment and whitespace nodes are
			// skipped.
			foreach (XmlNode node in element.ChildNodes) {
				if (node.NodeType != XmlNodeType.Element) continue;
				// Looking up by name returns the first child with that name. If a name repeats,
				// each repeat re-reads that first element, so the result matches a single
				// occurrence.
				XmlElement TargetElement = (XmlElement)element.SelectSingleNode(node.Name);
				if(node.Name == "checkmod_inf"){
					application.CheckModule = GetOptionalCommonData(TargetElement);
				}
				if (node.Name == "exec_inf")
				{
					application.Exec = GetOptionalCommonData(TargetElement);
				}
				// Display is set once, by whichever of disp_name or disp_name_set comes first.
				// Either way GetOptionalDisplay prefers disp_name_set when it exists.
				if (node.Name == "disp_name" || node.Name == "disp_name_set")
				{
					if(application.Display == null)
					{
						application.Display = GetOptionalDisplay(element, node.Name);
					}
				}
			}
			return application;
		}

		/// <summary>
		/// 表示名称を取得
		/// </summary>
		/// <param name="ParentElement">要素</param>
		/// <param name="NodeName">ノード名</param>
		/// <returns></returns>
		private Dictionary<string, string> GetOptionalDisplay(XmlElement ParentElement, string NodeName)
		{
			// With a disp_name_set present, the disp_name entries are read inside it; otherwise
			// the direct disp_name children of app_inf are used. Either way the result maps each
			// lang attribute to the element text.
			XmlElement TargetElement = (XmlElement)ParentElement.SelectSingleNode("disp_name_set");
			if(TargetElement != null){
				ParentElement = TargetElement;
			}
			return GetIdAndName(ParentElement, "disp_name", "lang");
		}

		/// <summary>
		/// オプションノード共通情報
		/// </summary>
		/// <param name="TargetElement">取得元となるノード</param>
		/// <returns></returns>
		private OptionalData GetOptionalCommonData(XmlElement TargetElement)
		{
			OptionalData data = new OptionalData();

			// The use and default_state attributes are parsed only when present, so absent ones
			// keep OptionalData's defaults, while present non-numeric values throw.
			if (TargetElement.HasAttribute("use"))
			{
				data.Use = int.Parse(TargetElement.GetAttribute("use"));
			}			

			if (TargetElement.HasAttribute("default_state"))
			{
				data.DefaultState = int.Parse(TargetElement.GetAttribute("default_state"));
			}

			XmlNode node = TargetElement.SelectSingleNode("exec");
			if (node != null)
			{
				data.Exec = node.InnerText;
			}

			node = TargetElement.SelectSingleNode("parameter");
			if (node != null)
			{
				data.Parameter = node.InnerText;
			}

			References References = new References();
			// Each ref is keyed by its integer id attribute. A missing id reads as an empty
			// string, and int.Parse of that throws FormatException.
			foreach (XmlElement element in TargetElement.SelectNodes("ref_set/ref"))
			{
				int ID = int.Parse(element.GetAttribute("id"));
				References.Add(ID, GetReference(element));
			}
			data.References = References;
			return data;
		}

		/// <summary>
		/// 参照先と参照先状態値の対応を取得する
		/// </summary>
		/// <param name="ParentElement">取得元となるノードの親ノード</param>
		/// <returns></returns>
		private Reference GetReference(XmlElement ParentElement)
		{
			Reference reference = new Reference();
			reference.Location = ParentElement.SelectSingleNode("location").InnerText;
			// location is required. Entries come from entry_set/entry, keyed by the id attribute
			// and valued by each entry's text via Parser.GetCollection.
			reference.Entries = (Entries)GetCollection(typeof(Entries), ParentElement, "entry_set/entry", "id");
			return reference;
		}

		/// <summary>
		/// 機能情報の取得
		/// </summary>
		/// <param name="ParentElement">取得元となるノードの親ノード</param>
		/// <returns></returns>
		private Functions GetFunctions(XmlElement ParentElement)
		{
			Functions functions = new Functions();
			// Functions are keyed by the raw id attribute, so a func without id gets the
			// empty-string key.
			foreach (XmlElement element in ParentElement.SelectNodes("func_set/func"))
			{
				string id = element.GetAttribute("id");
				functions.Add(id, GetFunction(element));
			}
			return functions;
		}

		/// <summary>
		/// 機能情報の取得
		/// </summary>
		/// <param name="ParentElement">取得元となるノードの親ノード</param>
		/// <returns></returns>
		private Function GetFunction(XmlElement ParentElement)
		{
			Function function = new Function();
			function.BaseAppName = this.ApplicationID;

			// Only the first state_inf is read. icon, shortcut_icon, exec, parameter and
			// select_dev are required under it, while requested_exec_level is optional.
			XmlElement ParameterElement = (XmlElement)ParentElement.SelectSingleNode("state_inf_set/state_inf");
			string attribute = ParameterElement.GetAttribute("can_shortcut");
			// Only the exact text "1" enables shortcuts; a missing attribute reads as empty and
			// gives false.
			function.CanShortcut = (attribute == "1" ? true : false);
			function.Icon = ParameterElement.SelectSingleNode("icon").InnerText;
			function.ShortcutIcon = ParameterElement.SelectSingleNode("shortcut_icon").InnerText;
			function.Exec = ParameterElement.SelectSingleNode("exec").InnerText;
			function.Parameter = ParameterElement.SelectSingleNode("parameter").InnerText;
			// Display texts come from the func element itself, while the function's own state keys
			// come from state_inf.
			function.Displays = GetDisplays(ParentElement);
			function.Keys = GetStateKeys(ParameterElement);
			string selectDevice = ParameterElement.SelectSingleNode("select_dev").InnerText;
			function.SelectDevice = (selectDevice == "1");
			XmlNode node = ParameterElement.SelectSingleNode("requested_exec_level");
			if (node != null)
			{
			function.RequestedExecLevel = node.InnerText;
		}
			return function;
		}

		/// <summary>
		/// 表示用表示情報の取得
		/// </summary>
		/// <param name="ParentElement">取得元となるノードの親ノード</param>
		/// <returns></returns>
		private List<Display> GetDisplays(XmlElement ParentElement)
		{
			List<Display> displays = new List<Display>();
			// Each display carries its own key_set state keys, plus one Caption per string element
			// keyed by its lang attribute.
			foreach (XmlElement element in ParentElement.SelectNodes("display_set/display"))
			{
				Display display = new Display();
				display.StateKeys = GetStateKeys(element);
				foreach (XmlElement element2 in element.SelectNodes("string_set/string"))
				{
					display.Add(element2.GetAttribute("lang"), GetCaption(element2));
				}
				displays.Add(display);
			}
			return displays;
		}

		/// <summary>
		/// 状態キーの取得
		/// </summary>
		/// <param name="ParentElement">取得元となるノードの親ノード</param>
		/// <returns></returns>
		private List<int> GetStateKeys(XmlElement ParentElement)
		{
			List<int> StateKeys = new List<int>();
			foreach (XmlElement element in ParentElement.SelectNodes("key_set/key"))
			{
				// Every key needs an integer state attribute; an empty or missing one throws
				// FormatException.
				StateKeys.Add(int.Parse(element.GetAttribute("state")));
			}
			return StateKeys;
		}

		/// <summary>
		/// 説明情報の取得
		/// </summary>
		/// <param name="ParentElement">取得元となるノードの親ノード</param>
		/// <returns></returns>
		private Caption GetCaption(XmlElement ParentElement)
		{
			Caption caption = new Caption();
			// label and tooltip are both required children of each string element.
			caption.Label = ParentElement.SelectSingleNode("label").InnerText;
			caption.ToolTip = ParentElement.SelectSingleNode("tooltip").InnerText;
			return caption;
		}
	}
}
