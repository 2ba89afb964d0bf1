namespace EasySaver
{
    using System;
    using System.Collections.Generic;
    using EasySaver.ViewModel;

    /// <summary>
    /// The recommended-products panels' view models, one per host window.
    /// </summary>
    public static class Globals
    {
        private static readonly Dictionary<IntPtr, EasySaverViewModel> _viewModels = new Dictionary<IntPtr, EasySaverViewModel>();

        public static EasySaverViewModel GetViewModel(IntPtr hWnd)
        {
            EasySaverViewModel viewModel;
            if (!_viewModels.TryGetValue(hWnd, out viewModel))
            {
                viewModel = new EasySaverViewModel();
                _viewModels.Add(hWnd, viewModel);
            }
            return viewModel;
        }

        public static void FreeAllViewModels()
        {
            _viewModels.Clear();
        }
    }
}
