/*
 * Holds the bindable state for one camera: its name, which is fixed when the object is created,
 * and a photo folder path that can be changed and raises change notifications.
 */
using Prism.Mvvm;

namespace Gui.ViewModels
{
    public class CameraViewModel : BindableBase
    {
        private string _cameraName;
        /// <summary>
        /// カメラ名
        /// </summary>
        public string CameraName
        {
            get => _cameraName;
            set => SetProperty(ref _cameraName, value);
        }

        private string _photoFolderPath;
        /// <summary>
        /// 取得場所
        /// </summary>
        public string PhotoFolderPath
        {
            get => _photoFolderPath;
            set => SetProperty(ref _photoFolderPath, value);
        }

        public CameraViewModel(string cameraName)
        {
            // The field is assigned directly, so no change notification is raised here, and
            // PhotoFolderPath stays null until it is set.
            _cameraName = cameraName;
        }

    }
}
