// Joins the iTextSharp 5 names that the PDF generators use to the iTextSharp 4.1.6 API
// of the served iTextSharp.LGPLv2.Core package, which lacks them.
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace TorteVik.Classes
{
    public static class ITextSharp5Names
    {
        /// <summary>
        /// Font.FontFamily returns a new instance of this class, so a call written as
        /// Font.FontFamily.HELVETICA reads the matching Font constant.
        /// </summary>
        public sealed class FontFamilies
        {
            public int HELVETICA => Font.HELVETICA;
            public int TIMES_ROMAN => Font.TIMES_ROMAN;
        }

        /// <summary>
        /// Each extension block adds static members to an existing iTextSharp type, so callers
        /// write them as if the type declared them itself.
        /// </summary>
        extension(Font)
        {
            public static FontFamilies FontFamily => new FontFamilies();
        }

        extension(BaseColor)
        {
            // Each access builds a new BaseColor, and GRAY uses 128 on every RGB channel.
            public static BaseColor GRAY => new BaseColor(128, 128, 128);
            public static BaseColor WHITE => new BaseColor(255, 255, 255);
        }

        extension(PdfPCell)
        {
            public static int TOP => Rectangle.TOP_BORDER;
            public static int BOTTOM => Rectangle.BOTTOM_BORDER;
        }

        extension(PdfPTable)
        {
            public static int ALIGN_LEFT => Element.ALIGN_LEFT;
            public static int ALIGN_CENTER => Element.ALIGN_CENTER;
            public static int ALIGN_BOTTOM => Element.ALIGN_BOTTOM;
        }
    }
}
