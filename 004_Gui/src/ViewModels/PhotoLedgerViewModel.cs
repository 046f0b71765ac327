/*
 * Builds photo ledgers from the photos attached to issue-linked shapes on the selected previews.
 * Assigning Previews rebuilds the ledger-type checkboxes, one PhotoLedgerSource per type and the
 * camera list. Choosing a camera's folder refreshes the photos of every source. OutputPhotoLedger
 * copies the Word template to a file the user picks and converts it on a background thread for the
 * checked type, publishing UpdateLoadingStatusEvent true before and false after. Photos and
 * LedgerTypes are queries recomputed from the current Previews on every read.
 */
using Common.FieldBook;
using Common.FieldBook.Issues;
using Common.FieldBook.Shapes;
using Core.PhotoLedger;
using Core.Report.Models;
using Core.Shared;
using Core.Shared.Extensions;
using Gui.Analysis;
using Gui.Events;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Gui.ViewModels
{
	public class PhotoLedgerViewModel : BindableBase
	{
		/// <summary>
		/// ProgressWillStart(0) is called on it before conversion, and it is then passed to the
		/// converter for progress reports.
		/// </summary>
		internal IProgressNotify ProgressDelegate;

		/// <summary>
		/// Resolved once, against the working directory at the time the type is initialised.
		/// </summary>
		private static string PhotoLedgerTemplateWordPath = System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), "WordTemplate\\写真台帳.doc");

		private readonly IEventAggregator _ea;
		private readonly IDialogService _dialogService;
		private readonly NLog.ILogger _logger;
		private readonly IAnalytics _analytics;
		private readonly ICrashes _crashes;
		

		internal IEnumerable<PreviewViewModel> _previews;
		internal IEnumerable<PreviewViewModel> Previews
		{
			get => _previews;
			set
			{
				// The rebuilds below read Photos, which reads this field, so the field is stored
				// first. HasPhoto is raised last because it reads the new CheckBoxes.
				SetProperty(ref _previews, value);

				SetCheckBoxes();
				SetPhotoLedgers();
				SetCameras();

				RaisePropertyChanged(nameof(HasPhoto));
			}
		}

		/// <summary>
		/// Keyed by ledger type; SetPhotoLedgers gives each current type an empty source.
		/// </summary>
		public readonly PhotoLedgers PhotoLedgers = new PhotoLedgers();
		public ObservableCollection<CameraViewModel> Cameras { get; set; } = new ObservableCollection<CameraViewModel>();
		public ObservableCollection<PhotoLedgerTypeCheckBoxModel> _checkBoxes = new ObservableCollection<PhotoLedgerTypeCheckBoxModel>();
		public ObservableCollection<PhotoLedgerTypeCheckBoxModel> CheckBoxes
		{
			get => _checkBoxes;
			set => SetProperty(ref _checkBoxes, value);
		}

		public bool HasPhoto => CheckBoxes.Any();

		public PhotoLedgerViewModel(IEventAggregator ea, IDialogService dialogService, NLog.ILogger logger, IAnalytics analytics, ICrashes crashes)
		{
			_ea = ea;
			_dialogService = dialogService;
			_logger = logger;
			_analytics = analytics;
			_crashes = crashes;

			SelectPhotoFolderCommand = new DelegateCommand<CameraViewModel>(SelectPhotoFolder);
			OutputPhotoLedgerCommand = new DelegateCommand(OutputPhotoLedger);
		}

		private void SetCheckBoxes()
		{
			// Each box is built unchecked and then the first one is checked, so a type is
			// preselected whenever any photo exists.
			var models = LedgerTypes.Select(p => new PhotoLedgerTypeCheckBoxModel(p, false));
			CheckBoxes = new ObservableCollection<PhotoLedgerTypeCheckBoxModel>(models);

			var first = CheckBoxes.FirstOrDefault();
			if(first != null)
			{
				first.IsChecked = true;
			}
		}

		private void SetPhotoLedgers()
		{
			if(LedgerTypes is null) { return; }

			PhotoLedgers.Clear();

			foreach (var key in LedgerTypes)
			{
				PhotoLedgers.Add(key, new Core.Shared.PhotoLedgerSource());
			}
		}

		private void SetCameras()
		{
			Cameras.Clear();

			// One entry per distinct camera name. New view models are created, so folder paths
			// chosen before are dropped.
			var cameras = Photos
				.Select(p => p.CameraName)
				.Distinct()
				.Select(name => new CameraViewModel(name));

			Cameras.AddRange(cameras);
		}

		private void SelectPhotoFolder(CameraViewModel camera)
		{
			var path = _dialogService.ShowOpenFolderDialog("写真フォルダを選択してください");

			// A null path leaves the camera unchanged.
			if (path is null) { return; }

			camera.PhotoFolderPath = path;
			if(LedgerTypes is null) { return; }

			var cameras = Cameras.Select(p => new PhotoLedgerSource.Camera(p.CameraName, p.PhotoFolderPath));
			var photos = Photos.ToList().AsReadOnly();
			foreach (var ledgerType in LedgerTypes)
			{
				// The source of every type is refreshed, not just the checked one, so switching
				// the checkbox later needs no new folder choice.
				PhotoLedgers[ledgerType].SetPhotos(cameras, photos, ledgerType);
			}
		}

		private async void OutputPhotoLedger()
		{
			var templateWordPath = PhotoLedgerTemplateWordPath;
			if (!File.Exists(templateWordPath))
			{
				_dialogService.ShowOK("写真台帳wordテンプレが存在しませんでした。", "通知");
				_logger.Error("写真台帳wordテンプレが存在しませんでした。");
				return;
			}

			var cameras = Cameras.Select(p => new PhotoLedgerSource.Camera(p.CameraName, p.PhotoFolderPath));
			var selectedPhotos = Photos.ToList().AsReadOnly();
			// With nothing checked there is no ledger to write.
			var ledgerType = CheckBoxes.FirstOrDefault(p => p.IsChecked)?.LedgerType;
			if (ledgerType is null) { return; }
			// Reassigns the photos to the checked type's source and returns the photos that have
			// no matching file.
			var notFoundPhotos = PhotoLedgerSource.SetPhotos(cameras, selectedPhotos, ledgerType);
			if (notFoundPhotos.Any())
			{
				// Joins the numbers in order, so 3, 7 and 12 give "3, 7, 12". Aggregate has items
				// because Any was true.
				var listStr = notFoundPhotos.Select(p => p.PhotoNumber.ToString()).Aggregate((memo, number) => $"{memo}, {number}");
				var result = _dialogService.ShowYesNo($"写真番号{listStr}と一致する写真ファイルが見つかりませんでした。\n処理を続行しますか？", "確認");
				if (result == ButtonResult.No)
				{
					return;
				}
			}

			// The suggested file name includes the ledger type name and the template's extension.
			var photoLedgerPath = _dialogService.ShowSaveFileDialog($"写真台帳({ledgerType.Name})", Path.GetExtension(templateWordPath), "保存先を指定してください");

			if (string.IsNullOrEmpty(photoLedgerPath))
			{
				_logger.Info("キャンセルされました。");
				return;
			}

			try
			{
				// Overwrites an existing file. Any copy failure is shown to the user as the file
				// being open and ends the command.
				File.Copy(templateWordPath, photoLedgerPath, true);
			}
			catch
			{
				_dialogService.ShowOK($"{photoLedgerPath}を終了させてから再実行してください。", "通知");
				_logger.Info($"{photoLedgerPath}が開かれていたので、処理をキャンセルしました。");
				return;
			}

			try
			{
				ProgressDelegate.ProgressWillStart(0);
				_ea.GetEvent<UpdateLoadingStatusEvent>().Publish(true);
				// Conversion runs on the thread pool. The await returns to the caller's context,
				// where the dialogs and logging that follow run.
				var result = await Task.Run(() =>
				{
					var option = new Option()
					{
						imageDpi = 144,
					};
					var converter = new PhotoLedgerConverter(new PhotoImageService(), option);
					return converter.Convert(photoLedgerPath, PhotoLedgerSource, ProgressDelegate);
				});

				// Result values other than Success and Error produce no message and no tracking.
				switch (result.Result)
				{
					case ConversionResult.ResultClass.Success:
						_logger.Info($"写真台帳への変換が完了しました。処理時間:{result.ExecutionTime}ミリ秒");
						// The camera count is taken by re-running the query over Cameras at this
						// point.
						_analytics.TrackEvent(TrackingEvent.PhotoLedger, (TrackingCategory.PhotoLedgerType.ToString(), ledgerType.Name),
																			(TrackingCategory.Cameras.ToString(), cameras.Count()),
																			(TrackingCategory.Photos.ToString(), PhotoLedgerSource.Photos.Count));
						break;
					case ConversionResult.ResultClass.Error:
						_dialogService.ShowOK($"写真台帳の変換に失敗しました。\n{result.Message}", "エラー");
						_logger.Error($"写真台帳への変換に失敗しました。\n{result.Message}");
						_analytics.TrackEvent(TrackingEvent.PhotoLedger_FAIL, (TrackingCategory.Cause.ToString(), "Error"), (TrackingCategory.Message.ToString(), result.Message));
						break;
				}
			}
			catch (Exception ex)
			{
				_dialogService.ShowOK($"写真台帳への変換に失敗しました\n{ex.Message}", "エラー");
				_logger.Error(ex, "写真台帳への変換に失敗しました");
				_analytics.TrackEvent(TrackingEvent.PhotoLedger_FAIL, (TrackingCategory.Cause.ToString(), "Exception"));
				_crashes.TrackError(ex);
			}
			finally
			{
				// Runs after a success, an error result or an exception, so the loading state is
				// cleared in each case.
				_ea.GetEvent<UpdateLoadingStatusEvent>().Publish(false);
			}
		}

		public DelegateCommand<CameraViewModel> SelectPhotoFolderCommand { get; }
		public DelegateCommand OutputPhotoLedgerCommand { get; }

		/// <summary>
		/// Builds a fresh key from the checked box's name. First throws InvalidOperationException
		/// when nothing is checked; OutputPhotoLedger checks for a checked box before its first
		/// read.
		/// </summary>
		public PhotoLedgerSource PhotoLedgerSource => PhotoLedgers[new PhotoLedgerType(CheckBoxes.First(p => p.IsChecked).LedgerType.Name)];

		private IEnumerable<Photo> Photos
		{
			get
			{
				var previews = Previews;

				if (previews is null) { return null; }

				// Uses every layer of each selected preview, whatever its IsConvert value, and
				// skips shapes whose Photos is null.
				return previews.Where(p => p.IsSelected)
						.SelectMany(p => p.Canvas.Layers)
						.SelectMany(l => l.Shapes.OfType<IIssueRelatableShape>()
													.Where(s => s.Photos != null)
													.SelectMany(s => s.Photos));
			}
		}
		private IEnumerable<PhotoLedgerType> LedgerTypes
		{
			get
			{
				var photos = Photos;

				// Distinct types in the order OrderByLedgerType gives; null when no previews are
				// set.
				if (photos is null) { return null; }

				return photos.OrderByLedgerType()
						.Select(p => p.PhotoLedgerType())
						.Distinct();
			}
		}
	}
}
