/*
 * Realm-stored issue record that expands into photos: each stored photo number becomes a Photo
 * carrying a domain Issue built from this record's id, its classification references and the
 * location number the caller passes in.
 */
using Common.FieldBook.Issues;
using Common.Utilities;
using DataLoader.Entities.Domain;
using System.Collections.Generic;
using System.Linq;
using Realms;

namespace DataLoader.Entities
{
	public class IssueObject: RealmObject
	{
		[MapTo("compoundKey")]
		[Preserve]
		public string CompoundKey { get; set; }

		[MapTo("versionId")]
		[Preserve]
		public string VersionId { get; set; }

		[MapTo("id")]
		[Preserve]
		public string Id { get; set; }

		[MapTo("photoNumbers")]
		[Preserve]
		public IList<PhotoNumberObject> PhotoNumbers { get; }

		[MapTo("inspection")]
		[Preserve]
		public InspectionObject Inspection { get; set; }

		[MapTo("area")]
		[Preserve]
		public AreaObject Area { get; set; }

		[MapTo("room")]
		[Preserve]
		public RoomObject Room { get; set; }

		[MapTo("part")]
		[Preserve]
		public PartObject Part { get; set; }

		[MapTo("damages")]
		[Preserve]
		public IList<DamageObject> Damages { get; }

		public IEnumerable<Photo> ToPhotos(int photoLocationNumber)
		{
			// The sequence is lazy, so each enumeration rebuilds one Issue per photo number, and
			// two photo numbers give two Photos with separate Issue instances.
			return PhotoNumbers.Select(photoNumber => photoNumber.ToPhoto(ToIssue(photoLocationNumber)));

			Issue ToIssue(int photoLocationNumber)
			{
				return new Issue(
					Id,
					photoLocationNumber,
					Inspection.ToClassifiableValue(),
					Area.ToClassifiableValue(),
					Room.ToClassifiableValue(),
					Part.ToClassifiableValue(),
					Damages?.Select(damage => damage.ToClassifiableValue()).Where(damage => damage != null).ToList().AsReadOnly()
						);
			}
		}
	}
}
