namespace Pelretro.ScanTools.Controls.WPFControls
{
    /// <summary>
    ///     Interaction logic for WpfRichTextBox.xaml
    /// </summary>
    public partial class WpfRichTextBox
    {
        public WpfRichTextBox()
        {
            InitializeComponent();
        }
    }
}
