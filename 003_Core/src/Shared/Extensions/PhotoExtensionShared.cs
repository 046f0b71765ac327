/*
 * Photo helpers that sort a photo into a ledger type, order photos by that type, find each photo's
 * file in the camera folders and number photos in sequence.
 */
using Core.Shared;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;
using Common.FieldBook.Issues;

namespace Core.Shared.Extensions
{
	public static class PhotoExtensionShared
	{
		public static PhotoLedgerType PhotoLedgerType(this Photo photo)
		{
			// Photos without an inspection, and full-view photos, go to the full-view ledger; all
			// others get a type built from the inspection value.
			if (photo.Issue?.Inspection == null || photo.Kind.Kind == PhotoKindEnum.fullView) 
				return Shared.PhotoLedgerType.FullViewLedgerType;

			return new PhotoLedgerType(photo.Issue.Inspection.Value);
		}

		public static IEnumerable<Photo> OrderByLedgerType(this IEnumerable<Photo> photos)
		{
			// False sorts before true, so full-view photos come first, followed by the rest
			// ordered by ledger type name.
			return photos.OrderBy(p => !p.PhotoLedgerType().IsFullView).ThenBy(p => p.PhotoLedgerType().Name);
		}
		
		internal static bool SetPhotoPaths(this Photo photo, IEnumerable<PhotoLedgerSource.ICamera> cameras)
		{
			var photoCamera = photo.CameraName;
			if (photo.CameraName.IsNullOrEmpty())
				photoCamera = cameras.First().CameraName;
			
			var camera = cameras.FirstOrDefault(p => p.CameraName == photoCamera);
			if (camera == null) 
				return false;

			photo.Path = camera.PhotoFiles.FirstOrDefault(path =>
			{
				// Matches a file when the first run of digits in its name equals the photo number,
				// so IMG_0042.jpg matches photo 42. A run of digits too large for an int never
				// matches.
				var number = Regex.Match(Path.GetFileName(path), @"\d+");
				return number.Success && int.TryParse(number.Value, out var id) && photo.PhotoNumber == id;
			});

			return photo.Path != null;
		}

		internal static void SetSequenceNumber(this Photo photo, ref int sequence)
		{
			photo.SequenceNumber = sequence++;
		}
	}
}
