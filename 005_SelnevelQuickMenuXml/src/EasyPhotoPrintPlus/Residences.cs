using System;
using System.Collections.Generic;

namespace Selnevel.QuickMenu.Xml.EasyPhotoPrintPlus
{
	/// <summary>
	/// COSC(Selnevel Online Service Center)向けに、住んでいる地域に対応する文字列の集合を
	/// Value に保持するクラスです。
	/// Key は、国・州を表現する階層構造の文字列で構成されています。
	/// Value に保持する文字列の集合は、階層化された都道府県の文字列、もしくは、
	/// URL として直に与えた文字列で構成されています。
	/// </summary>
	public class Residences : Dictionary<string, List<string>>
	{
		/// <summary>
		/// Residences.xml の version 属性の値を取得・設定します。
		/// </summary>
		public Version Version { get; set; }
	}
}
