/*
 * Runs the main window of a step-by-step tool that loads a drawing file, shows each of its pages
 * as a selectable thumbnail and converts the selected pages into a Word report. A
 * ChangeTargetFileEvent from the event aggregator copies the chosen file to a temporary path,
 * loads it into canvases and rebuilds Previews, which is also handed to the shared
 * PhotoLedgerViewModel. Each PreviewViewModel holds its own selection, and this class listens to
 * their PropertyChanged to keep the selection counts current. Execute copies a template document
 * to the save location the user picks and runs the converter on a worker thread. Progress comes
 * back through IProgressNotify and is republished as aggregator events.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Common.FieldBook;
using Core.Report;
using Core.Report.Exceptions;
using Core.Report.Models;
using Core.Shared;
using DataLoader;
using Gui.Analysis;
using Gui.Events;
using Gui.Extensions;
using Gui.Models;
using NLog;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using Canvas = Common.FieldBook.Canvas;
using Page = Core.Report.Models.Page;
using FormsClipboard = System.Windows.Forms.Clipboard;

namespace Gui.ViewModels
{
    public class MainWindowViewModel : BindableBase, IProgressNotify
    {
        private readonly IEventAggregator _ea;
        private readonly IDialogService _dialogService;
        private readonly IDataLoader _dataLoader;
        private readonly IVersionChecker _versionChecker;
        private readonly ILogger _logger;
        private readonly IAnalytics _analytics;
        private readonly ICrashes _crashes;
        /// <summary>
        /// Path of the file the user chose, not its temporary copy; null until the first file is
        /// chosen and used only for the analytics sent after a successful conversion.
        /// </summary>
        private string _dataPath;

        private bool _isLoading;
        public string Title { get; private set; }
        /// <summary>
        /// Set by Execute around a conversion and also by any publisher of
        /// UpdateLoadingStatusEvent.
        /// </summary>
        public bool IsLoading
        {
            get => _isLoading;
            private set => SetProperty(ref _isLoading, value);
        }
        public PhotoLedgerViewModel PhotoLedgerViewModel { get; }

        /// <summary>
        /// サムネイルリスト
        /// </summary>
        private ObservableCollection<PreviewViewModel> _previews = new();
        public ObservableCollection<PreviewViewModel> Previews
        {
            get => _previews;
            // The counts and flags below are computed from Previews, so replacing the collection
            // must raise them by hand; PhotoLedgerViewModel receives the same instance so both
            // view models share one list.
            private set
            {
                SetProperty(ref _previews, value);
                RaisePropertyChanged(nameof(IsExistsPreviews));
                RaisePropertyChanged(nameof(TotalPreviewsCount));
                RaisePropertyChanged(nameof(SelectedPreviewsCount));
                RaisePropertyChanged(nameof(IsSelectedAnyPreview));
                PhotoLedgerViewModel.Previews = value;
            }
        }
        public bool IsExistsPreviews => Previews.Count > 0;
        public int TotalPreviewsCount => Previews.Count;
        /// <summary>
        /// Scans every preview on each read; Preview_PropertyChanged raises it whenever a preview's
        /// IsSelected changes.
        /// </summary>
        public int SelectedPreviewsCount => Previews.Where(p => p.IsSelected).Count();
        public bool IsSelectedAnyPreview => SelectedPreviewsCount > 0;

        #region Stepper
        /// <summary>
        /// The order of this array is the order of the steps: the move commands step by index, and
        /// IsFirstStep and IsLastStep compare against its two ends.
        /// </summary>
        private readonly Step[] steps = new Step[] { Step.PageSelect, Step.PaperSizeSelect, Step.LayerSelect, Step.PhotosSelect, };
        private Step _currentStep;
        public Step CurrentStep
        {
            get => _currentStep;
            // The raises and the loop run even when the value is unchanged, so setting the current
            // step again still pushes it to every preview.
            set
            {
                SetProperty(ref _currentStep, value);
                RaisePropertyChanged(nameof(IsFirstStep));
                RaisePropertyChanged(nameof(IsLastStep));
                RaisePropertyChanged(nameof(PhotoLedgerViewModel));
                foreach (var preview in Previews)
                {
                    preview.Step = value;
                }
            }
        }
        public bool IsFirstStep => steps.First() == CurrentStep;
        public bool IsLastStep => steps.Last() == CurrentStep;

        #endregion

        #region Commands
        public DelegateCommand LoadedCommand { get; }
        public DelegateCommand ExecuteCommand { get; }
        public DelegateCommand PrevStepCommand { get; }
        public DelegateCommand NextStepCommand { get; }
        public DelegateCommand<SelectionChangedEventArgs> SelectPreviewCommand { get; }
        #endregion

        /// <summary>
        /// PhotoLedgerViewModel is created first because the Previews setter writes to it, and the
        /// fields are assigned before SubscribeEvents, which reads _ea at once.
        /// </summary>
        public MainWindowViewModel(IEventAggregator ea, IDialogService dialogService, IDataLoader dataLoader, IVersionChecker versionChecker, IAppVersionClient versionClient, ILogger logger, IAnalytics analytics, ICrashes crashes)
        {
            PhotoLedgerViewModel = new(ea, dialogService, logger, analytics, crashes) { ProgressDelegate = this };

            LoadedCommand = new(Loaded);
            ExecuteCommand = new(Execute);
            PrevStepCommand = new(MoveToPrevStep);
            NextStepCommand = new(MoveToNextStep);
            SelectPreviewCommand = new(SelectPreview);

            Title = "報告書変換v" + versionClient.GetAppVersion().Version;
            (_ea, _dialogService, _dataLoader, _versionChecker, _logger, _analytics, _crashes) = (ea, dialogService, dataLoader, versionChecker, logger, analytics, crashes);

            SubscribeEvents();
        }
        private void Loaded()
        {
            // The task is not awaited, so Loaded returns at once; the dialog is shown through the
            // dispatcher because this code runs on a pool thread.
            _ = Task.Run(async () =>
            {
                if (await _versionChecker.CheckForUpdate())
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        _dialogService.ShowOK("新しいバージョンがリリースされています。\nアプリを更新してください。", "通知");
                    });
                }
            });
        }
        private void SubscribeEvents()
        {
            // Loading reads a copy with a unique name that keeps the extension, e.g. a .ttlg file
            // becomes 32 hex digits plus .ttlg under the temp folder, and the finally block
            // removes it whether loading succeeds or not. Load reports its own errors and returns
            // an empty array, so SetPreviews still runs and leaves an empty list.
            _ea.GetEvent<ChangeTargetFileEvent>().Subscribe(path =>
            {
                _logger.Info(path + "からデータの読込を行います。");
                _dataPath = path;
                var tempPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + Path.GetExtension(path));
                File.Copy(path, tempPath);
                Mouse.OverrideCursor = Cursors.Wait;
                try
                {
                    Canvas[] canvases = Load(tempPath);
                    _logger.Info(path + "からデータの読込が完了しました。");
                    SetPreviews(canvases);
                }
                finally
                {
                    Mouse.OverrideCursor = null;
                    File.Delete(tempPath);
                }
            });
            _ea.GetEvent<UpdateLoadingStatusEvent>().Subscribe(p =>
            {
                IsLoading = p;
            });
        }
        private void MoveToPrevStep()
        {
            // If the current step is not in the array, IndexOf returns -1 and nothing changes;
            // from PageSelect at index 0 there is no earlier step.
            var index = Array.IndexOf(steps, CurrentStep);
            if (index > 0)
            {
                CurrentStep = steps.ElementAt(index - 1);
            }
        }
        private void MoveToNextStep()
        {
            // From PhotosSelect at index 3 the test is 4 < 4, so the step stays; a step not in the
            // array gives -1 and moves to the first step.
            var index = Array.IndexOf(steps, CurrentStep);
            if (index + 1 < steps.Length)
            {
                CurrentStep = steps.ElementAt(index + 1);
            }
        }
        /// <summary>
        /// Built from the process's current working directory, so the template is found only when
        /// the app is started from the folder that holds WordTemplate.
        /// </summary>
        private static string TemplateWordPath => Path.Combine(Directory.GetCurrentDirectory(), "WordTemplate\\sample.doc");
        /// <summary>
        /// Checks run in order: the template exists, at least one page is selected, a save path was
        /// chosen and the template can be copied there; any failure returns before the conversion
        /// starts.
        /// </summary>
        private async void Execute()
        {
            _logger.Info("変換処理開始");
            var templateWordPath = TemplateWordPath;
            if (!File.Exists(templateWordPath))
            {
                _dialogService.ShowOK("wordテンプレが存在しませんでした。", "通知");
                _logger.Error("wordテンプレが存在しませんでした。");
                return;
            }

            if (!IsSelectedAnyPreview)
            {
                _dialogService.ShowOK("1ページ以上選択してください", "通知");
                _logger.Error("1ページも選択されませんでした。");
                return;
            }

            var wordPath = _dialogService.ShowSaveFileDialog("報告書変換結果", Path.GetExtension(templateWordPath), "保存先を指定してください");
            if (string.IsNullOrEmpty(wordPath))
            {
                _logger.Info("キャンセルされました。");
                return;
            }

            try
            {
                // The template copy becomes the output document that the converter then writes
                // into; any exception here is treated as the target being open elsewhere.
                File.Copy(templateWordPath, wordPath, overwrite: true);
            }
            catch
            {
                _dialogService.ShowOK(wordPath + "を終了させてから再実行してください。", "通知");
                _logger.Info(wordPath + "が開かれていたので、処理をキャンセルしました。");
                return;
            }

            try
            {
                IsLoading = true;
                // A deferred query, so it is evaluated again, with fresh Page objects, each time
                // it is enumerated; page numbers count only selected previews, so selecting the
                // second and fifth thumbnails gives pages 1 and 2.
                var targetPages = Previews.Where(p => p.IsSelected).Select((p, i) => new Page(p.Canvas, p.ConvertLayerIds, i + 1, p.PaperSize, p.Orientation, null));
                // Runs on a pool thread so the window stays responsive; passing this lets the
                // converter report progress through ProgressWillStart and ProgressChanged.
                ConversionResult entireResult = await Task.Run(() =>
                {
                    var converter = new FieldBookConverter();
                    var reportSource = new ReportSource(targetPages);
                    return converter.Convert2Word(wordPath, reportSource, PhotoLedgerViewModel.PhotoLedgers, this);
                });
                switch (entireResult.Result)
                {
                    case ConversionResult.ResultClass.Success:
                        _logger.Info($"報告書への変換が完了しました。処理時間:{entireResult.ExecutionTime}ミリ秒");
                        //送信パラメータ：①図面ファイルパス,②参照した付加情報,③ページ毎の設定,④処理時間
                        ReportConversionAnalytics(targetPages, entireResult);
                        break;
                    case ConversionResult.ResultClass.Error:
                        // Materialised once because the list is read twice, for the joined
                        // analytics message and for each crash report.
                        var exceptions = entireResult.EachExceptions.ToList();
                        _dialogService.ShowOK("いくつかのオブジェクトの変換に失敗しました。\n" + entireResult.Message, "エラー");
                        _logger.Error("いくつかのオブジェクトの変換に失敗しました。\n" + entireResult.Message);
                        //送信パラメータ：①エラーメッセージ,②対象オブジェクトの情報
                        _analytics.TrackEvent(TrackingEvent.ReportConversion_Seminormality, (TrackingCategory.Cause.ToString(), "Error"), (TrackingCategory.Message.ToString(), entireResult.Message), (TrackingCategory.ExceptionMessage.ToString(), string.Join('\n', exceptions.Select(p => p.Message))));
                        exceptions.ForEach(excep => _crashes.TrackError(excep));
                        break;
                }
            }
            catch (InvalidPageSizeException excep)
            {
                _dialogService.ShowOK("報告書への変換に失敗しました\n" + excep.Message, "エラー");
                _logger.Error(excep, "報告書への変換に失敗しました");
                _analytics.TrackEvent(TrackingEvent.ReportConversion_FAIL, (TrackingCategory.Cause.ToString(), nameof(InvalidPageSizeException)));
                _crashes.TrackError(excep);
            }
            catch (Exception excep)
            {
                _dialogService.ShowOK("報告書への変換に失敗しました\n" + excep.Message, "エラー");
                _logger.Error(excep, "報告書への変換に失敗しました");
                _analytics.TrackEvent(TrackingEvent.ReportConversion_FAIL, (TrackingCategory.Cause.ToString(), nameof(Exception)));
                _crashes.TrackError(excep);
            }
            finally
            {
                // Runs on every path that reached this try, success or failure; the returns before
                // it leave IsLoading and the clipboard untouched.
                IsLoading = false;
                FormsClipboard.Clear();
            }
        }
        #region IProgressNotify
        /// <summary>
        /// Called by the converter and by PhotoLedgerViewModel, whose ProgressDelegate is this
        /// object; both counts are published unchanged on the aggregator.
        /// </summary>
        public void ProgressWillStart(int totalCount)
        {
            _ea.GetEvent<ResetProgressEvent>().Publish(totalCount);
        }
        public void ProgressChanged(int value)
        {
            _ea.GetEvent<UpdateProgressEvent>().Publish(value);
        }
        #endregion

        /// <summary>
        /// The load event is tracked before the load itself; each failure shows a dialog, logs,
        /// tracks the cause by exception name and returns an empty array instead of throwing.
        /// </summary>
        private Canvas[] Load(string path)
        {
            try
            {
                _analytics.TrackEvent(TrackingEvent.Load);
                return _dataLoader.Load(path);
            }
            catch (DataLoadException.InvalidFilePathException excep)
            {
                _dialogService.ShowOK(".ttlgファイルを選択してください", "通知");
                _logger.Error(excep, "データ読み出し中にエラーが発生しました。");
                _analytics.TrackEvent(TrackingEvent.Load_FAIL, (TrackingCategory.Cause.ToString(), nameof(DataLoadException.InvalidFilePathException)));
                return new Canvas[0];
            }
            catch (Exception excep)
            {
                _dialogService.ShowOK("データ読み出し中にエラーが発生しました。\n" + excep.Message, "通知");
                _logger.Error(excep, "データ読み出し中にエラーが発生しました。");
                _analytics.TrackEvent(TrackingEvent.Load_FAIL, (TrackingCategory.Cause.ToString(), nameof(Exception)));
                return new Canvas[0];
            }
        }

        private void SetPreviews(Canvas[] canvases)
        {
            // MakePreview is used through the Select overload that passes each canvas's zero-based
            // index.
            Previews = new ObservableCollection<PreviewViewModel>(canvases.Select(MakePreview));
            foreach (var preview in Previews)
            {
                // Removing before adding keeps one subscription per preview even if a preview were
                // already subscribed.
                preview.PropertyChanged -= Preview_PropertyChanged;
                preview.PropertyChanged += Preview_PropertyChanged;
            }
            // Keeps later added, removed or replaced previews subscribed to selection changes.
            Previews.CollectionChanged -= Previews_CollectionChanged;
            Previews.CollectionChanged += Previews_CollectionChanged;
            // Must follow the assignment of Previews, because the CurrentStep setter pushes the
            // step into whatever previews the collection holds.
            CurrentStep = Step.PageSelect;
        }

        private PreviewViewModel MakePreview(Canvas canvas, int index)
        {
            // Prefers the thumbnail and falls back to the drawing image; with neither, the preview
            // has no image.
            var data = canvas.Thumbnail ?? canvas.DrawingImageData;
            var converter = new ImageSourceConverter();
            ImageSource imageSource = data == null ? null : (ImageSource)converter.ConvertFrom(data);
            // A page with shapes starts selected. Every new preview starts with A3 paper.
            var hasShapes = canvas.Layers.Any(p => p.Shapes.Any());
            return new(canvas, imageSource, $"{index + 1}ページ", hasShapes, PaperSize.A3);
        }

        /// <summary>
        /// Mirrors the list control's selection into each preview's IsSelected, which in turn
        /// refreshes the selection counts.
        /// </summary>
        private void SelectPreview(SelectionChangedEventArgs e)
        {
            foreach (var item in e.AddedItems.Cast<PreviewViewModel>())
            {
                item.IsSelected = true;
            }
            foreach (var item in e.RemovedItems.Cast<PreviewViewModel>())
            {
                item.IsSelected = false;
            }
        }
        /// <summary>
        /// Only Replace, Add and Remove change subscriptions; other actions are ignored here.
        /// </summary>
        private void Previews_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Replace)
            {
                foreach (PreviewViewModel preview in e.OldItems)
                {
                    preview.PropertyChanged -= Preview_PropertyChanged;
                }
                foreach (PreviewViewModel preview in e.NewItems)
                {
                    preview.PropertyChanged += Preview_PropertyChanged;
                }
            }
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (PreviewViewModel preview in e.NewItems)
                {
                    preview.PropertyChanged += Preview_PropertyChanged;
                }
            }
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (PreviewViewModel preview in e.OldItems)
                {
                    preview.PropertyChanged -= Preview_PropertyChanged;
                }
            }
        }
        private void Preview_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property changes do not affect the selection counts.
            if (e.PropertyName == nameof(PreviewViewModel.IsSelected))
            {
                RaisePropertyChanged(nameof(SelectedPreviewsCount));
                RaisePropertyChanged(nameof(IsSelectedAnyPreview));
            }
        }

        /// <summary>
        /// Sends one summary event with the data path and execution time, then one setting event
        /// per layer name from GetLayerNames(false) and one per page as PaperSize:Orientation, e.g.
        /// A3 followed by a colon and that page's orientation. Enumerating pages here evaluates the
        /// deferred query from Execute again.
        /// </summary>
        private void ReportConversionAnalytics(IEnumerable<Page> pages, ConversionResult result)
        {
            //報告書変換成功時
            //送信パラメータ：①図面ファイルパス,②参照した付加情報,③ページ毎の設定,④処理時間
            TrackingEvent ev = result.Result == ConversionResult.ResultClass.Error ? TrackingEvent.ReportConversion_Seminormality : TrackingEvent.ReportConversion;
            _analytics.TrackEvent(ev, (TrackingCategory.DataPath.ToString(), _dataPath), (TrackingCategory.ExecutionTime.ToString(), result.ExecutionTime));
            foreach (var name in pages.GetLayerNames(false))
            {
                _analytics.TrackEvent(TrackingEvent.ReportConversion_Setting, (TrackingCategory.ExcludedLayer.ToString(), name));
            }
            foreach (var setting in pages.Select(p => p.PaperSize + ":" + p.Orientation))
            {
                _analytics.TrackEvent(TrackingEvent.ReportConversion_Setting, (TrackingCategory.PaperSetting.ToString(), setting));
            }
        }
    }
}
