/*
 * Turns a category definition into a list of functions that a model's Applications also lists. A
 * function is kept only when its application id and then its function id are both found there.
 * Each kept function is built from the Application.Manager definition and then given the model's
 * data.
 */
using System.Collections.Generic;
using Application = Selnevel.QuickMenu.Xml.Application;
using Category = Selnevel.QuickMenu.Xml.Category;

namespace Selnevel.QuickMenu.Xml
{
	public class MergedCategory
	{
		public Category.Displays Displays { get; set; }
		public List<MergedFunction> Functions { get; set; }

		protected internal MergedCategory(Category.Category category, Model.Applications applications)
		{
			Displays = category.Displays;
			Functions = new List<MergedFunction>();

			string applicationId;
			string functionId;
			// Walks the functions in ascending key order, so the merged list keeps the category's
			// ordering.
			foreach (var fun in category.Functions)
			{
				applicationId = fun.Value.ApplicationID;
				// アプリケーションが対象デバイスの機能かどうか
				if (applications.ContainsKey(applicationId))
				{
					functionId = fun.Value.ID;
					// 機能が対象デバイスの機能かどうか
					// 対象機能がカテゴリー定義にもない場合に備える
					if (applications[applicationId].ContainsKey(functionId))
					{
						// カテゴリーによって対象デバイスではない機能を含む場合がある
						// この場合、MergedFunction化するときにKeyが存在しない場合KeyNotFoundエラーとなる
						try
						{
							// A new Manager is created for every matching function; nothing is
							// reused between iterations.
							Application.Manager manager = new Application.Manager();
							var application = manager.GetFunction(applicationId);
							var function = new MergedFunction(application.Functions[functionId], functionId);
							// Order matters: the function is built from the application definition
							// first, then overlaid with the model-specific entry.
							function.InsertModelInfo(applications[applicationId][functionId]);
							Functions.Add(function);
						}
						catch (KeyNotFoundException)
						{
						}
					}
				}
			}
		}
	}
}
