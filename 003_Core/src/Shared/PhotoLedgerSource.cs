/*
 * Builds the photo list for one ledger type. Matching photos are sorted by location number, then
 * by photo number, and each is given a file path from the cameras. Only the photos whose file is
 * found are numbered from 1 and kept in Photos. Photos whose file can't be found are returned to
 * the caller.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common.FieldBook.Issues;
using Common.Utilities;
using Core.Shared.Extensions;
using NetOffice.WordApi.Enums;

namespace Core.Shared
{
	public class PhotoLedgerSource
	{
		public IReadOnlyList<Photo> Photos { get; private set; } = new List<Photo>();

		public bool HasPhotos => Photos.Any();
		
		public IEnumerable<Photo> SetPhotos(IEnumerable<ICamera> cameras, IReadOnlyCollection<Photo> photos, PhotoLedgerType ledgerType)
		{
			var photosByType = photos.Where(photo => photo.PhotoLedgerType() == ledgerType);
			
			var resultList = new List<Photo>();

			var sortedPhotos = photosByType.OrderBy(i => i.PhotoLocationNumber).ThenBy(p => p.PhotoNumber);
			
			var sequence = 1;
			foreach (var photo in sortedPhotos)
			{
				if (!photo.SetPhotoPaths(cameras))
				{
					resultList.Add(photo);
					continue;
				}
				
				// Numbering skips unmatched photos, so the kept photos are numbered 1, 2, 3
				// without gaps.
				photo.SetSequenceNumber(ref sequence);
			}

			Photos = sortedPhotos.Where(p => p.Path != null).ToList().AsReadOnly();
			
			return resultList;
		}

		public class Camera : ICamera
		{
			public string CameraName { get; }
			
			public string[] PhotoFiles { get; }

			public Camera(string cameraName, string photoFolderPath)
			{
				CameraName = cameraName;
				// The folder is read once, when the camera is created.
				PhotoFiles = photoFolderPath.GetPhotoFiles().ToArray();
			}
		}

		public interface ICamera
		{
			string CameraName { get; }
			string[] PhotoFiles { get; }
		}
	}
}
