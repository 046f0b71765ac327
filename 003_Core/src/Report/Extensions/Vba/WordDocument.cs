/*
 * Groups and ungroups shapes in a Word document by shape name. Both operations select shapes
 * first, so the application is made visible for the duration. The Shape overloads reduce their
 * shapes to names and delegate to the name-based methods. Each name-based method restores the
 * previous visibility in finally and turns any exception into null.
 */
using System.Collections.Generic;
using System.Linq;
using NetOffice.WordApi;

namespace Core.Report.Extensions.Vba
{
    public static class WordDocument
    {
        /// <summary>図形のグループ化</summary>
        public static Shape Group(this Document document, params Shape[] shapes)
        {
            return Group(document, shapes.Select(p => p.Name));
        }

        /// <summary>図形のグループ化</summary>
        public static Shape Group(this Document document, IEnumerable<Shape> shapes)
        {
            return Group(document, shapes.Select(p => p.Name));
        }

        public static Shape Group(this Document document, IEnumerable<string> names)
        {
            var isVisible = document.Application.Visible;
            try
            {
                // グループ化中に選択操作を行うため，可視化しなければ Select が失敗するため
                document.Application.Visible = true;

                // Names are boxed into an object array, the form Shapes.Range takes as its index,
                // and the range is selected before Group is called.
                var target = names.OfType<object>().ToArray();
                var targetShapes = document.Shapes.Range(target);
                targetShapes.Select();
                return targetShapes.Group();
            }
            catch (System.Exception)
            {
                return null;
            }
            finally
            {
                document.Application.Visible = isVisible;
            }
        }

        /// <summary>
        /// 図形のグループ解除
        /// </summary>
        /// <remarks>
        /// 選択した図形が一つでもグループになっていなかったらNullが返ってきます。
        /// </remarks>
        public static IEnumerable<ShapeRange> UnGroup(this Document document, params Shape[] shapes)
        {
            // ToList runs every ungroup immediately instead of deferring it to enumeration; the
            // list holds one entry per shape in input order, with null where that shape failed.
            return shapes.Select(p => UnGroup(document, p.Name)).ToList();
        }

        public static ShapeRange UnGroup(this Document document, string name)
        {
            var isVisible = document.Application.Visible;
            try
            {
                document.Application.Visible = true;
                var targetShape = document.Shapes[name];
                targetShape.Select();
                return targetShape.Ungroup();
            }
            catch (System.Exception)
            {
                return null;
            }
            finally
            {
                document.Application.Visible = isVisible;
            }
        }
        
        public static bool IsDoc(this Document document)
        {
            // A plain case-sensitive suffix test on the full path, so a name ending in .docx or
            // .DOC returns false.
            return document.FullName.EndsWith(".doc");
        }
    }
}
