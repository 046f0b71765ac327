/*
 * Converts a stored layer into the shared Layer model, gathering shapes only from the domains that
 * the caller's predicate accepts.
 */
using Common.FieldBook;
using Common.FieldBook.Shapes;
using DataLoader.Entities.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using Realms;

namespace DataLoader.Entities
{
	public class LayerObject: RealmObject
	{
		[MapTo("id")]
		[Preserve]
		public string Id { get; set; }

		[MapTo("name")]
		[Preserve]
		public string Name { get; set; }

		[MapTo("isHidden")]
		[Preserve]
		public bool IsHidden { get; set; }

		[MapTo("isActive")]
		[Preserve]
		public bool IsActive { get; set; }

		[MapTo("domains")]
		[Preserve]
		public IList<DomainObject> Domains { get; }

		public Common.FieldBook.Layer ToLayer(Func<DomainObject, bool> filterDomain)
		{
			// Filtering runs before flattening, so a rejected domain adds no shapes, and ToList
			// reads the shapes once before the Layer is built.
			List<IShape> shapes = Domains.Where(filterDomain).SelectMany(domain => domain.ToIShapes()).ToList();

			return new Common.FieldBook.Layer(
				Id,
				Name,
				shapes,
				IsActive,
				IsHidden
				);
		}
	}
}
