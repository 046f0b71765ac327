/*
 * Wraps a layer for binding. Its id, name and hidden flag are fixed, and only IsConvert can change
 * and notify the view.
 */
using Core.Report.Models;
using Prism.Mvvm;

namespace Gui.ViewModels
{
	public class LayerViewModel : BindableBase
	{
		public string Id { get; }
		public string Name { get; }
		public bool IsHidden { get; }
		private bool _isConvert;
		public bool IsConvert
		{
			get => _isConvert;
			set => SetProperty(ref _isConvert, value);
		}

		public LayerViewModel(Common.FieldBook.Layer layer)
		{
			Id = layer.Id;
			Name = layer.Name;
			IsHidden = layer.IsHidden;
			// Hidden layers start out excluded from conversion, and visible ones start out
			// included.
			_isConvert = ! layer.IsHidden;
		}
	}
}
