/*
 * Languages maps string keys to Language entries and records a Format and a Version for the whole
 * set. Each Language is itself a string-to-string map that also carries three descriptive strings.
 */
using System;
using System.Collections.Generic;
using Selnevel.QuickMenu;

namespace Selnevel.QuickMenu.Xml.Language
{
	#region overwrite基本型
	public class Languages : Dictionary<String , Language>
	{
		//XMLスキーマのバージョンを保持する
		public Version Format { get; set; }

        public Version Version { get; set; }
    }
	#endregion

	#region 言語情報オブジェクト
	public class Language : Dictionary<String , String>
    {
        public String LanguageValue            { get; set; }
        public String LanguageValueForDeviceStage	{ get; set; }
        public String Name                     { get; set; }
    }
    #endregion
}
