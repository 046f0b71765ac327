/*
 * Stored photo location that gathers the photos of all its issues, tagging each photo with this
 * location's number.
 */
using Common.FieldBook.Issues;
using System.Collections.Generic;
using Realms;

namespace DataLoader.Entities
{
	public class PhotoLocationObject: RealmObject
	{
		[MapTo("versionId")]
		[Preserve]
		public string VersionId { get; set; }

		[MapTo("domainId")]
		[Preserve]
		public string DomainId { get; set; }

		[MapTo("id")]
		[Preserve]
		public string Id { get; set; }

		[MapTo("number")]
		[Preserve]
		public int? Number { get; set; }

		[MapTo("issues")]
		[Preserve]
		public IList<IssueObject> Issues { get; }

		public IReadOnlyCollection<Photo> ToPhotos()
		{
			// A location without a number yields an empty collection, since each issue needs an
			// int location number to build its photos.
			if(!Number.HasValue) return new List<Photo>().AsReadOnly();

			List<Photo> photos = new List<Photo>();
			// Photos keep issue order, then photo-number order within each issue.
			foreach(IssueObject issue in Issues)
			{
				photos.AddRange(issue.ToPhotos((int) Number));
			}
			return photos.AsReadOnly();
		}
	}
}
