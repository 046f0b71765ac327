/*
 * Collects layer names across pages. On each page it takes the layers listed in ConvertLayerIds,
 * or, when isConvertTarget is false, all the other layers.
 */
using Core.Report.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Gui.Extensions
{
	static class PagesExtension
	{
		public static IEnumerable<string> GetLayerNames(this IEnumerable<Page> pages, bool isConvertTarget = true)
		{
			var layerNameList = new List<string>();

			foreach (var page in pages)
			{
				var targets = page.ConvertLayerIds;
				var names = page.Canvas.Layers.Where(layer => targets.Contains(layer.Id) == isConvertTarget).Select(layer => layer.Name);
				layerNameList.AddRange(names);
			}
			// Duplicates are removed by name, so a layer called "Base" on two pages appears once.
			return layerNameList.Distinct();
		}
	}
}
