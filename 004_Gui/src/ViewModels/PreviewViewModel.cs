/*
 * Represents one page preview with its canvas, layers and paper settings, and its behaviour
 * depends on the current Step. Selection can change only in PageSelect; after that step only
 * selected previews stay enabled. Changing Step re-notifies the properties that read it.
 */
using Core.Report.Models;
using Gui.Extensions;
using Prism.Mvvm;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;

#nullable enable

namespace Gui.ViewModels
{
	public class PreviewViewModel: BindableBase
	{
		/// <summary>
		/// A 32-digit hex GUID, unique to each preview, prefixes the radio group names, so each
		/// preview's size and orientation buttons form their own WPF groups.
		/// </summary>
		private readonly string Id = System.Guid.NewGuid().ToString("N");

		private bool _isSelected;

		private PaperSize _paperSize = PaperSize.A3;
		private PaperOrientation _orientation = PaperOrientation.Landscape;

		private Step _step;

		public Common.FieldBook.Canvas Canvas { get; }
		/// <summary>
		/// Recomputed on each read from the current IsConvert flags.
		/// </summary>
		public IEnumerable<string> ConvertLayerIds => Layers.Where(p => p.IsConvert).Select(p => p.Id);
		public ObservableCollection<LayerViewModel> Layers { get; }

		public ImageSource Source { get; }

		public string Title { get; }

		public bool IsSelected
		{
			get => _isSelected;
			set
			{
				// Outside PageSelect, assignments are ignored without notice.
				if(Step == Step.PageSelect)
				{
					SetProperty(ref _isSelected, value);
				}
			}
		}

		public PaperSize PaperSize
		{
			get => _paperSize;
			set => SetProperty(ref _paperSize, value);
		}

		public PaperOrientation Orientation
		{
			get => _orientation;
			set => SetProperty(ref _orientation, value);
		}

		public string PaperSettingsText
		{
			get
			{
				var str = string.Empty;
				switch (Step)
				{
					case Step.PageSelect:
						break;
					case Step.PaperSizeSelect:
						break;
					case Step.LayerSelect:
						// The text is filled only in LayerSelect: for example, A3 in landscape
						// gives "A3, " followed by the landscape character.
						str = _paperSize.ToString() + ", " + _orientation.JapaneseDescription();
						break;
				}
				return str;
			}
		}

		public string SizeRadioGroupName { get => Id + "Size"; }
		public string OrientationRadioGroupName { get => Id + "Orientation"; }

		public bool IsEnabled => Step == Step.PageSelect || IsSelected;

		public Step Step
		{
			get => _step;
			set
			{
				SetProperty(ref _step, value);

				RaisePropertyChanged(nameof(IsEnabled));
				RaisePropertyChanged(nameof(PaperSize));
				RaisePropertyChanged(nameof(PaperSettingsText));
			}
		}

		public PreviewViewModel(Common.FieldBook.Canvas canvas, ImageSource source, string title, bool isSelected, PaperSize paperSize)
		{
			Canvas = canvas;
			Source = source;
			Title = title;
			// The step is still its default, PageSelect, at this point, so this assignment takes
			// effect.
			IsSelected = isSelected;
			PaperSize = paperSize;

			Layers = new ObservableCollection<LayerViewModel>(canvas.Layers.Select(p => new LayerViewModel(p)));
		}
	}
}
