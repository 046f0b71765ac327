/*
 * Holds the pages that make up a photo ledger report.
 */
using System.Collections.Generic;

using Common.FieldBook.Shapes.Enums;
using System.Linq;

namespace Core.Report.Models
{
    /// <summary>写真台帳の製作に必要な要素</summary>
    public class ReportSource
    {
        public readonly IEnumerable<Page> Pages;

        public ReportSource(IEnumerable<Page> pages) => Pages = pages;

        /// <summary>
        /// Sums TargetShapes over all pages, re-enumerating each page's layers on every read.
        /// </summary>
        internal int TargetShapesCount => Pages.Aggregate(0, (count, elem) => count + elem.TargetShapes.Count());
    }
}
