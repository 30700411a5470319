using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Text;

namespace Selnevel.QuickMenu.Xml
{
	/// <summary>
	/// Xmlファイルのパーサ基底クラス
	/// </summary>
	public class Parser
	{
		/// <summary>
		/// キャラクタコード
		/// </summary>
		protected readonly string _CharactorCode = "utf-8";

		/// <summary>
		/// ノード
		/// </summary>
		protected Node _Node = new Node();

		/// <summary>
		/// XML文書
		/// </summary>
		protected XmlDocument _Xml = new XmlDocument();

		/// <summary>
		/// ファイルを読み込んでXmlDocumentを作成する
		/// </summary>
		/// <param name="filePath"></param>
		protected void LoadXml(string filePath)
		{
			// Clearing the resolver stops the document from fetching external DTDs or entities
			// while it loads.
			_Xml.XmlResolver = null;
			// The file is always decoded as UTF-8, whatever encoding the XML declaration names.
			// LoadXml then parses the decoded string.
			using (System.IO.StreamReader stream = new System.IO.StreamReader(filePath, System.Text.Encoding.GetEncoding(_CharactorCode)))
            {
                _Xml.LoadXml(stream.ReadToEnd());
            }
		}

		/// <summary>
		/// IDと名称の組を取得する
		/// </summary>
		/// <param name="ParentElement">取得元となるノードの親ノード</param>
		/// <param name="TargetNodeName">取得元ノードの名称</param>
		/// <param name="KeyAttributeName">キーとなるID属性の名称</param>
		/// <param name="ValueNodeName">[Optional] 値となるノードの名称、nullの場合は親ノードを値として取得</param>
		/// <returns></returns>
		protected Dictionary<string, string> GetIdAndName(XmlElement ParentElement, string TargetNodeName, string KeyAttributeName, string ValueNodeName = null)
		{
			// Engine builds a Dictionary<string, string> here, so the cast holds. A repeated ID
			// either throws or overwrites, depending on how Engine.Add behaves.
			return (Dictionary<string, string>)GetCollection(typeof(Dictionary<string, string>), ParentElement, TargetNodeName, KeyAttributeName, ValueNodeName);
		}

		/// <summary>
		/// ノードリストより、コレクションを取得する
		/// </summary>
		/// <param name="type">取得するコレクションの型</param>
		/// <param name="ParentElement">取得元となるノードの親ノード</param>
		/// <param name="TargetNodeName">取得元ノードの名称</param>
		/// <param name="KeyAttributeName">キーとなるID属性の名称</param>
		/// <param name="ValueNodeName">[Optional] 値となるノードの名称、nullの場合は親ノードを値として取得</param>
		/// <returns></returns>
		protected object GetCollection(Type type, XmlElement ParentElement, string TargetNodeName, string KeyAttributeName, string ValueNodeName = null)
		{
			// Engine creates an instance of the requested collection type. Each matching element
			// adds its key attribute and the inner text of the value node.
			Engine engine = new Engine(type);
			foreach (XmlElement element in ParentElement.SelectNodes(TargetNodeName))
			{
				// A missing key attribute gives an empty string rather than null.
				string ID = element.GetAttribute(KeyAttributeName);
				XmlElement node = element;
				if (ValueNodeName != null)
				{
					// If the value node is absent, node becomes null and the following InnerText
					// access throws.
					node = (XmlElement)element.SelectSingleNode(ValueNodeName);
				}
				engine.Add(ID, node.InnerText);
			}
			return engine.Instance;
		}
	}
}
