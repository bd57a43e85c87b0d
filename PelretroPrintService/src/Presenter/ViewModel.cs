using System.Collections.Generic;

namespace Pelretro.PrintService.Presenter
{
    /// <summary>
    /// Data the presenter shows in its views.
    /// </summary>
    public class ViewModel
    {
        public class PrinterConfigItem
        {
            public bool IsActive { get; set; }
            public string Name { get; set; }
        }

        public class ProgramStateViewModelClass
        {
            public string ConnectionState { get; set; }
            public MainPresenter.ProgramStates ProgramStatus { get; set; }
        }

        public ProgramStateViewModelClass ProgramStateViewModel { get; } = new ProgramStateViewModelClass();

        public List<PrinterConfigItem> PrinterSelectionViewModel { get; } = new List<PrinterConfigItem>();
    }
}
