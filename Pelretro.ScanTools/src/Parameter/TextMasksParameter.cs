namespace Pelretro.ScanTools.Parameter
{
    public class TextMasksParameter
    {
        /// <summary>The text-line masks of an OCR field: the section &lt;field&gt;.TextLines of its list.</summary>
        public class SectionTextMasks
        {
            private ParamList parameters;
            private string section;

            public SectionTextMasks(ParamList Parameters, string Section)
            {
                this.parameters = Parameters;
                this.section = Section;
            }
        }
    }
}
