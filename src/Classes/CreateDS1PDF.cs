/*
 * Builds a watermarked PDF for a new design application from a D1NewDesignObject. GenerateDS1PDF
 * first lays out several forms into a temporary file named pdfFileName plus "T.pdf", in the folder
 * named by the DSDocuments app setting. The forms are D1, D2, one D4 page per transaction detail,
 * D6, an optional drawings page and an optional D8 page. It then closes that document, reads it
 * back and draws a translucent diagonal "CLIENT GENERATED" under every page's content into
 * pdfFileName plus ".pdf", then deletes the temporary file. GetD4Description supplies the D1
 * attachment labels for D4 transaction codes. Exceptions raised while building or stamping are
 * reported in the returned PDFGenerationResponse instead of being thrown.
 */
using System;
using System.IO;
using System.Configuration;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace TorteVik.Classes
{
    /// <summary>
    /// Only GenerateDS1PDF is public, and it is the only caller of GetD4Description. One call
    /// writes two files into the configured folder, deletes one of them, and returns a response
    /// describing what happened.
    /// </summary>
    public class CreateDS1PDF
    {
        /// <summary>
        /// Created together with the CreateDS1PDF instance. GenerateDS1PDF sends every
        /// ApplicantToString, AddressToString, CustomizeDate, DateRegAppToString and DocumentExists
        /// call through this one instance, so whatever those calls return is printed directly into
        /// the form cells.
        /// </summary>
        CommonModules cm = new CommonModules();

        //*********************************************************
        private string GetD4Description(string transCode)
        {
            // Maps a three-letter D4 transaction code to the label printed in the D1 attachment
            // list. The initial value is returned unchanged for any code that no case below
            // matches, so an unknown code gives a row with an empty label.
            string strDesc = "";

            // Upper-casing the code before the switch makes the match case-insensitive: "eot",
            // "Eot" and "EOT" all select the extension-of-time label. The ten cases are the only
            // codes that produce text.
            switch (transCode.ToUpper())
            {
                case "EXA":
                    strDesc = "Form D4 - Expedition of registration";
                    break;
                case "EOT":
                    strDesc = "Form D4 - Extention of time for outstanding documents";
                    break;
                case "DOR":
                    strDesc = "Form D4 - Delay of registration of the design";
                    break;
                case "ACP":
                    strDesc = "Form D4 - Application to claim priority";
                    break;
                case "ATR":
                    strDesc = "Form D4 - Application to rectify register";
                    break;
                case "RCA":
                    strDesc = "Form D4 - Application for recording change of address for service";
                    break;
                case "ARH":
                    strDesc = "Form D4 - Application to remove recording of hypothecation";
                    break;
                case "OTH":
                    strDesc = "Form D4 - Other requests not specified";
                    break;
                case "ACO":
                    strDesc = "Form D4 - Application for copy or original design registration certificate";
                    break;
                case "ARC":
                    strDesc = "Form D4 - Request for recognition in another convention application of a certificate lodged";
                    break;
            }
            // Returns, for example, "Form D4 - Application to claim priority" for "acp". The
            // caller puts a single space in front of the label before placing it in the attachment
            // row.
            return strDesc;
        }
        /// <summary>
        /// Builds the whole application document in one pass and reports the outcome. ds1Object
        /// supplies every printed value. pdfFileName is the base name without extension and is used
        /// for both the temporary and the final file. On success the response has noError true and
        /// documentURL set to the final file path. If an exception escapes anything inside the try
        /// block, the response has noError false, the exception message and an empty documentURL.
        /// </summary>
        public PDFGenerationResponse GenerateDS1PDF(D1NewDesignObject ds1Object, string pdfFileName)
        {
            // Created before the try so that the catch block can fill it in. It is the single
            // object returned on both the success and the failure path.
            PDFGenerationResponse pdfResponse = new PDFGenerationResponse();
            // Every page is A4. Each table below sets WidthPercentage, which is a share of the
            // width available between this document's default margins. The Document is created
            // here but only opened inside the try.
            Document doc = new Document(iTextSharp.text.PageSize.A4);
            try
            {
                
                
                // The folder and file name are joined by plain string concatenation, so the
                // setting must end with a path separator. With the name "abc" the files become
                // "abcT.pdf" and "abc.pdf" in that folder. If the setting is missing it returns
                // null, and C# concatenation treats null as empty, so the files land relative to
                // the current directory.
                string path = ConfigurationManager.AppSettings["DSDocuments"];

                string pdfName = pdfFileName;

                // The writer is bound to doc and streams every element added after Open into the
                // temporary "T.pdf" file. FileMode.Create overwrites a file left from an earlier
                // run with the same name. The stream is not held in a variable, so closing doc is
                // what finishes the file and releases it.
                PdfWriter.GetInstance(doc, new FileStream(path + pdfName + "T.pdf", FileMode.Create));

                #region Setup Fonts
                // Every font is Helvetica. normalDoc, at 8 points, carries almost all labels and
                // values. The other fonts below cover spacing, long statements, headings and
                // placeholders.
                var normalDoc = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 8, iTextSharp.text.Font.NORMAL);
                // The 3-point font is used only for single-space spacer paragraphs. They put a
                // small gap between a caption paragraph and the bordered table that follows it.
                var noMatter = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 3, iTextSharp.text.Font.NORMAL);
                // The 7-point font is used for the long free-text blocks: the definitive and
                // explanatory statements, the D8 abstract and address, the X ticks in D4 rows, and
                // the spacing between drawing rows.
                var basicContent = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 7, iTextSharp.text.Font.NORMAL);
                // The 9-point bold font is used only for the "DRAWINGS" heading on the drawings
                // page.
                var boldTableHeader = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9, iTextSharp.text.Font.BOLD);
                var boldFont = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 8, iTextSharp.text.Font.BOLD);
                // The 20-point bold font is used only for the "MISSING PICTURE" placeholders in
                // the D8 drawing row.
                var extraLargeFont = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 20, iTextSharp.text.Font.BOLD);
                // The 15-point bold font prints the word "NONE" in the Official application No.
                // box of each form.
                var font15Bold = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 15, iTextSharp.text.Font.BOLD);
                #endregion

                #region Create Doc
                // Open must come before any Add. Everything added from here until doc.Close at the
                // end of the try goes into the temporary file in the order added. Each later
                // doc.NewPage call moves the next form onto a fresh page.
                doc.Open();

                // First PDF Pages
                #region Page 1 - Form D1

                #region Header
                PdfPTable tableHeader = new PdfPTable(1);
                // The header is a single-column, borderless, full-width table. Its one cell can
                // stack paragraphs with different alignments: the form name at the left and the
                // titles centred. D2, D4, D6 and D8 build their headers the same way.
                tableHeader.DefaultCell.Border = Rectangle.NO_BORDER;
            tableHeader.WidthPercentage = 100;
            tableHeader.HorizontalAlignment = Element.ALIGN_CENTER;

            PdfPCell headerCollumn0 = new PdfPCell();
            headerCollumn0.VerticalAlignment = Element.ALIGN_CENTER;
            var paragraph = new iTextSharp.text.Paragraph("FORM D1", normalDoc);
            paragraph.Alignment = Element.ALIGN_LEFT;
            headerCollumn0.AddElement(paragraph);
            paragraph = new iTextSharp.text.Paragraph("REPUBLIC OF SOUTH AFRICA", normalDoc);
            paragraph.Alignment = Element.ALIGN_CENTER;
            headerCollumn0.AddElement(paragraph);
            paragraph = new iTextSharp.text.Paragraph("DESIGN ACT,1993", normalDoc);
            paragraph.Alignment = Element.ALIGN_CENTER;
            headerCollumn0.AddElement(paragraph);
            paragraph = new iTextSharp.text.Paragraph("APPLICATION AND ACKNOWLEDGEMENT", boldFont);
            paragraph.Alignment = Element.ALIGN_CENTER;
            headerCollumn0.AddElement(paragraph);
            // A bold paragraph holding one space acts as a blank line between the title and the
            // two lines of request wording.
            paragraph = new iTextSharp.text.Paragraph(" ", boldFont);
            paragraph.Alignment = Element.ALIGN_CENTER;
            headerCollumn0.AddElement(paragraph);
            paragraph = new iTextSharp.text.Paragraph("The grant of design registration is hereby requested by undermentioned applicant", boldFont);
            paragraph.Alignment = Element.ALIGN_CENTER;
            headerCollumn0.AddElement(paragraph);
            paragraph = new iTextSharp.text.Paragraph("on the basis of the present application", boldFont);
            paragraph.Alignment = Element.ALIGN_CENTER;
            headerCollumn0.AddElement(paragraph);

            // The header cell itself has no border, so the whole header prints as free-standing
            // text with no box around it.
            headerCollumn0.Border = Rectangle.NO_BORDER;
            headerCollumn0.HorizontalAlignment = Element.ALIGN_CENTER;
            tableHeader.AddCell(headerCollumn0);
            doc.Add(tableHeader);
            // A paragraph of spaces in the document's default font adds one blank line. The same
            // idiom separates nearly every block in the rest of this method.
            doc.Add(new Paragraph("  "));
            #endregion



            #region Official app field
            // The caption and the value box are two separate one-column tables, each 40% wide and
            // left-aligned. Both keep the default cell border, so they print as two stacked boxes:
            // the label above and the value below.
            PdfPTable tableOfficialAppOutterCollumn = new PdfPTable(1);
            tableOfficialAppOutterCollumn.DefaultCell.Border = Rectangle.NO_BORDER;
            tableOfficialAppOutterCollumn.WidthPercentage = 40;
            tableOfficialAppOutterCollumn.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell officialAppOutterCollumn = new PdfPCell();
            officialAppOutterCollumn.VerticalAlignment = Element.ALIGN_LEFT;

            officialAppOutterCollumn.AddElement(new Paragraph("Official application No.:", normalDoc));
            tableOfficialAppOutterCollumn.AddCell(officialAppOutterCollumn);

            doc.Add(tableOfficialAppOutterCollumn);

            PdfPTable tableOfficialInOutterCollumn = new PdfPTable(1);
            tableOfficialInOutterCollumn.DefaultCell.Border = Rectangle.NO_BORDER;
            tableOfficialInOutterCollumn.WidthPercentage = 40;
            tableOfficialInOutterCollumn.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell officialInOutterCollumn = new PdfPCell();
            officialInOutterCollumn.VerticalAlignment = Element.ALIGN_LEFT;

            // The value box shows the literal "NONE" whatever ds1Object holds. The official grids
            // on D2, D4, D6 and D8 print the same placeholder in the same 15-point bold font.
            officialInOutterCollumn.AddElement(new Paragraph("NONE", font15Bold));
            tableOfficialInOutterCollumn.AddCell(officialInOutterCollumn);

            doc.Add(tableOfficialInOutterCollumn);
            #endregion

            #region Applicants Field



            #region Applicants Content Table
            //applicants content
            PdfPTable applicantsContentTable = new PdfPTable(1);
            // The caption box is 40% wide. The applicant details go into a separate, wider table
            // below so that long names and addresses are not squeezed.
            applicantsContentTable.DefaultCell.Border = Rectangle.NO_BORDER;
            applicantsContentTable.WidthPercentage = 40;
            applicantsContentTable.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell applicantsOutterContentCell = new PdfPCell();
            applicantsOutterContentCell.VerticalAlignment = Element.ALIGN_LEFT;
            applicantsOutterContentCell.AddElement(new Paragraph("Full name(s) and address(es) of applicant(s):", normalDoc));
            applicantsContentTable.AddCell(applicantsOutterContentCell);
            doc.Add(applicantsContentTable);
            #endregion

            #region Applicant Content
            // The content table is 90% wide, more than twice the caption's width, and holds one
            // bordered cell for all applicants together.
            PdfPTable applicantContentTableOutter = new PdfPTable(1);
            applicantContentTableOutter.DefaultCell.Border = Rectangle.NO_BORDER;
            applicantContentTableOutter.WidthPercentage = 90;
            applicantContentTableOutter.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell applicantContentOutterCollumn = new PdfPCell();
            applicantContentOutterCollumn.VerticalAlignment = Element.ALIGN_LEFT;

            // Each applicant's text from cm.ApplicantToString is added to the same bordered cell
            // in array order, so all applicants share one box. An empty array leaves the box
            // empty. D2, D4, D6 and D8 repeat this loop over the same array.
            for (int i = 0; i < ds1Object.applicant.Length; i++)
            {
                applicantContentOutterCollumn.AddElement(new Phrase(cm.ApplicantToString(ds1Object.applicant[i]), normalDoc));
            }
                

            applicantContentTableOutter.AddCell(applicantContentOutterCollumn);
            doc.Add(applicantContentTableOutter);
            #endregion

            doc.Add(new Paragraph(" ", normalDoc));
            #endregion

            #region Articles
            // The articles caption is a plain paragraph rather than a table. A 3-point spacer
            // follows it, so only the articles text itself is boxed.
            doc.Add(new Paragraph("Articles to which designs is to be applied: ", normalDoc));
            doc.Add(new Paragraph(" ", noMatter));

            PdfPTable articlesContentTableOutter = new PdfPTable(1);
            articlesContentTableOutter.DefaultCell.Border = Rectangle.NO_BORDER;
            articlesContentTableOutter.WidthPercentage = 90;
            articlesContentTableOutter.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell articlesContentOutterCollumn = new PdfPCell();
            articlesContentOutterCollumn.VerticalAlignment = Element.ALIGN_LEFT;

            // ds1Object.articles is printed exactly as given, in one bordered cell across 90% of
            // the page. The same value is repeated on D2, D6 and D8.
            articlesContentOutterCollumn.AddElement(new Paragraph(ds1Object.articles, normalDoc));
            articlesContentTableOutter.AddCell(articlesContentOutterCollumn);
            doc.Add(articlesContentTableOutter);
            doc.Add(new Paragraph(" ", normalDoc));
            #endregion

            #region Type of Design
            // Five columns with relative widths 8, 1, 8, 1, 8 hold the label, a box, "Part A", a
            // box and "Part F". The widths add up to 26, so each box takes 1/26, about 3.8%, of
            // the 70%-wide table.
            PdfPTable designOutterTable = new PdfPTable(5);
            designOutterTable.DefaultCell.Border = Rectangle.NO_BORDER;
            designOutterTable.WidthPercentage = 70;
            designOutterTable.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell typeContentCollumn = new PdfPCell();
            typeContentCollumn.VerticalAlignment = Element.ALIGN_LEFT;
            typeContentCollumn.AddElement(new Paragraph("Type of design", normalDoc));
            // The label cell and the two part-name cells are borderless, so only the two tick
            // cells draw a frame.
            typeContentCollumn.Border = Rectangle.NO_BORDER;

            // The tick cells keep the default border, so they print as empty squares. An X
            // paragraph is added only when designType matches.
            PdfPCell checkCollumn = new PdfPCell();
            checkCollumn.VerticalAlignment = Element.ALIGN_LEFT;
            // designType is lowercased before the comparison, so "Part A", "PART A" and "part a"
            // all tick the first box. Any other text, such as "PartA" or "part  a" with two
            // spaces, leaves both boxes empty. The two targets differ, so at most one box is
            // ticked.
            if (ds1Object.designType.ToLower() == "part a")
            {
                checkCollumn.AddElement(new Paragraph(" X", normalDoc));
            }

            PdfPCell typeIdentifier = new PdfPCell();
            typeIdentifier.VerticalAlignment = Element.ALIGN_LEFT;
            typeIdentifier.AddElement(new Paragraph("Part A", normalDoc));
            typeIdentifier.Border = Rectangle.NO_BORDER;

            PdfPCell checkCollumn1 = new PdfPCell();
            checkCollumn1.VerticalAlignment = Element.ALIGN_LEFT;
            if (ds1Object.designType.ToLower() == "part f")
            {
                checkCollumn1.AddElement(new Paragraph(" X", normalDoc));
            }

            PdfPCell typeIdentifier1 = new PdfPCell();
            typeIdentifier1.VerticalAlignment = Element.ALIGN_LEFT;
            typeIdentifier1.AddElement(new Paragraph("Part F", normalDoc));
            typeIdentifier1.Border = Rectangle.NO_BORDER;


            // Cells fill the single row from left to right in the order added. That order must
            // match the width array set below.
            designOutterTable.AddCell(typeContentCollumn);
            designOutterTable.AddCell(checkCollumn);
            designOutterTable.AddCell(typeIdentifier);
            designOutterTable.AddCell(checkCollumn1);
            designOutterTable.AddCell(typeIdentifier1);

            // SetWidths takes relative values, not points. The array length has to equal the five
            // columns declared in the constructor, or iText rejects it.
            float[] widthsTable = new float[] { 8f, 1f, 8f, 1f, 8f };
            designOutterTable.SetWidths(widthsTable);

            doc.Add(designOutterTable);
            doc.Add(new Paragraph(" ", normalDoc));
            #endregion

            #region Int Classification and release date
            // Class and release date share one paragraph. A long run of spaces pushes the release
            // date towards the right margin, and its position depends on the 8-point glyph widths,
            // so changing the font or the class text shifts it. releaseDate is passed through
            // cm.CustomizeDate before printing.
            doc.Add(new Paragraph("Class: " + ds1Object.internationalClassificationNumber
                + "                                                                                               Release date (if applicable): " + cm.CustomizeDate(ds1Object.releaseDate), normalDoc));
            
            doc.Add(new Paragraph(" ", normalDoc));
            #endregion

            #region Priority
            // This is the header row of the priority grid: four bordered cells labelled PRIORITY
            // CLAIMED, COUNTRY, NUMBER and DATE across 90% of the page.
            PdfPTable priorityOutterCollumn = new PdfPTable(4);
            priorityOutterCollumn.DefaultCell.Border = Rectangle.NO_BORDER;
            priorityOutterCollumn.WidthPercentage = 90;
            priorityOutterCollumn.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell priorityHeaderCollumn = new PdfPCell();
            priorityHeaderCollumn.VerticalAlignment = Element.ALIGN_LEFT;
            priorityHeaderCollumn.AddElement(new Paragraph("PRIORITY CLAIMED", normalDoc));

            PdfPCell countryHeaderCollumn = new PdfPCell();
            countryHeaderCollumn.VerticalAlignment = Element.ALIGN_LEFT;
            countryHeaderCollumn.AddElement(new Paragraph("COUNTRY", normalDoc));

            PdfPCell numberHeaderCollumn = new PdfPCell();
            numberHeaderCollumn.VerticalAlignment = Element.ALIGN_LEFT;
            numberHeaderCollumn.AddElement(new Paragraph("NUMBER", normalDoc));

            PdfPCell dateHeaderCollumn = new PdfPCell();
            dateHeaderCollumn.VerticalAlignment = Element.ALIGN_LEFT;
            dateHeaderCollumn.AddElement(new Paragraph("DATE", normalDoc));

            priorityOutterCollumn.AddCell(priorityHeaderCollumn);
            priorityOutterCollumn.AddCell(countryHeaderCollumn);
            priorityOutterCollumn.AddCell(numberHeaderCollumn);
            priorityOutterCollumn.AddCell(dateHeaderCollumn);

            // Every data-row table below reuses these widths, 25, 20, 25, 20. That keeps the
            // country, number and date cells under their headings even though each row is a
            // separate table added straight after the header.
            float[] widthsPriorityTable = new float[] { 25f, 20f, 25f, 20f };
            priorityOutterCollumn.SetWidths(widthsPriorityTable);
            doc.Add(priorityOutterCollumn);

            // There are three outcomes. A non-empty priority array prints one row per claim. An
            // empty array and a null array each print a single row of blank boxes. The grid
            // therefore always shows at least one data row under the header.
            if (ds1Object.priority != null)
            {
                if (ds1Object.priority.Length > 0)
                {
                    for (int i = 0; i < ds1Object.priority.Length; i++)
                    {
                        // Each claim gets its own four-column table. Its first cell is blank and
                        // borderless, so it sits under the "PRIORITY CLAIMED" heading without
                        // drawing a box. With two claims the loop adds two row tables, one after
                        // the other.
                        PdfPTable priorityContentOutterCollumn = new PdfPTable(4);
                        priorityContentOutterCollumn.DefaultCell.Border = Rectangle.NO_BORDER;
                        priorityContentOutterCollumn.WidthPercentage = 90;
                        priorityContentOutterCollumn.HorizontalAlignment = Element.ALIGN_LEFT;

                        PdfPCell priorityHeaderCollumnblank = new PdfPCell();
                        priorityHeaderCollumnblank.VerticalAlignment = Element.ALIGN_LEFT;
                        priorityHeaderCollumnblank.AddElement(new Paragraph(" ", normalDoc));
                        priorityHeaderCollumnblank.Border = Rectangle.NO_BORDER;

                        PdfPCell countryHeaderCollumnCont = new PdfPCell();
                        countryHeaderCollumnCont.VerticalAlignment = Element.ALIGN_LEFT;
                        // priorityCountry and priorityNo are printed as stored. priorityDate is
                        // formatted through cm.CustomizeDate in the fourth cell.
                        countryHeaderCollumnCont.AddElement(new Paragraph(ds1Object.priority[i].priorityCountry, normalDoc));

                        PdfPCell numberHeaderCollumnCont = new PdfPCell();
                        numberHeaderCollumnCont.VerticalAlignment = Element.ALIGN_LEFT;
                        numberHeaderCollumnCont.AddElement(new Paragraph(ds1Object.priority[i].priorityNo, normalDoc));

                        PdfPCell dateHeaderCollumnCont = new PdfPCell();
                        dateHeaderCollumnCont.VerticalAlignment = Element.ALIGN_LEFT;
                        dateHeaderCollumnCont.AddElement(new Paragraph(cm.CustomizeDate(ds1Object.priority[i].priorityDate), normalDoc));

                        priorityContentOutterCollumn.AddCell(priorityHeaderCollumnblank);
                        priorityContentOutterCollumn.AddCell(countryHeaderCollumnCont);
                        priorityContentOutterCollumn.AddCell(numberHeaderCollumnCont);
                        priorityContentOutterCollumn.AddCell(dateHeaderCollumnCont);

                        float[] widthsPriorityContentTable = new float[] { 25f, 20f, 25f, 20f };
                        priorityContentOutterCollumn.SetWidths(widthsPriorityContentTable);
                        doc.Add(priorityContentOutterCollumn);
                    }
                }
                else
                {
                    // Empty-array case: one row whose country, number and date boxes each hold a
                    // single space. They print as bordered empty boxes of normal line height.
                    PdfPTable priorityContentOutterCollumn1 = new PdfPTable(4);
                    priorityContentOutterCollumn1.DefaultCell.Border = Rectangle.NO_BORDER;
                    priorityContentOutterCollumn1.WidthPercentage = 90;
                    priorityContentOutterCollumn1.HorizontalAlignment = Element.ALIGN_LEFT;

                    PdfPCell priorityHeaderCollumnblank1 = new PdfPCell();
                    priorityHeaderCollumnblank1.VerticalAlignment = Element.ALIGN_LEFT;
                    priorityHeaderCollumnblank1.AddElement(new Paragraph(" ", normalDoc));
                    priorityHeaderCollumnblank1.Border = Rectangle.NO_BORDER;

                    PdfPCell countryHeaderCollumnCont1 = new PdfPCell();
                    countryHeaderCollumnCont1.VerticalAlignment = Element.ALIGN_LEFT;
                    countryHeaderCollumnCont1.AddElement(new Paragraph(" ", normalDoc));

                    PdfPCell numberHeaderCollumnCont1 = new PdfPCell();
                    numberHeaderCollumnCont1.VerticalAlignment = Element.ALIGN_LEFT;
                    numberHeaderCollumnCont1.AddElement(new Paragraph(" ", normalDoc));

                    PdfPCell dateHeaderCollumnCont1 = new PdfPCell();
                    dateHeaderCollumnCont1.VerticalAlignment = Element.ALIGN_LEFT;
                    dateHeaderCollumnCont1.AddElement(new Paragraph(" ", normalDoc));

                    priorityContentOutterCollumn1.AddCell(priorityHeaderCollumnblank1);
                    priorityContentOutterCollumn1.AddCell(countryHeaderCollumnCont1);
                    priorityContentOutterCollumn1.AddCell(numberHeaderCollumnCont1);
                    priorityContentOutterCollumn1.AddCell(dateHeaderCollumnCont1);

                    float[] widthsPriorityContentTable1 = new float[] { 25f, 20f, 25f, 20f };
                    priorityContentOutterCollumn1.SetWidths(widthsPriorityContentTable1);
                    doc.Add(priorityContentOutterCollumn1);
                }
            }
            else
            {
                // Null-array case: the same single blank row as the empty-array case, built
                // separately for a priority array that is not set at all.
                PdfPTable priorityContentOutterCollumn = new PdfPTable(4);
                priorityContentOutterCollumn.DefaultCell.Border = Rectangle.NO_BORDER;
                priorityContentOutterCollumn.WidthPercentage = 90;
                priorityContentOutterCollumn.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell priorityHeaderCollumnblank = new PdfPCell();
                priorityHeaderCollumnblank.VerticalAlignment = Element.ALIGN_LEFT;
                priorityHeaderCollumnblank.AddElement(new Paragraph(" ", normalDoc));
                priorityHeaderCollumnblank.Border = Rectangle.NO_BORDER;

                PdfPCell countryHeaderCollumnCont = new PdfPCell();
                countryHeaderCollumnCont.VerticalAlignment = Element.ALIGN_LEFT;
                countryHeaderCollumnCont.AddElement(new Paragraph(" ", normalDoc));

                PdfPCell numberHeaderCollumnCont = new PdfPCell();
                numberHeaderCollumnCont.VerticalAlignment = Element.ALIGN_LEFT;
                numberHeaderCollumnCont.AddElement(new Paragraph(" ", normalDoc));

                PdfPCell dateHeaderCollumnCont = new PdfPCell();
                dateHeaderCollumnCont.VerticalAlignment = Element.ALIGN_LEFT;
                dateHeaderCollumnCont.AddElement(new Paragraph(" ", normalDoc));

                priorityContentOutterCollumn.AddCell(priorityHeaderCollumnblank);
                priorityContentOutterCollumn.AddCell(countryHeaderCollumnCont);
                priorityContentOutterCollumn.AddCell(numberHeaderCollumnCont);
                priorityContentOutterCollumn.AddCell(dateHeaderCollumnCont);

                float[] widthsPriorityContentTable = new float[] { 25f, 20f, 25f, 20f };
                priorityContentOutterCollumn.SetWidths(widthsPriorityContentTable);
                doc.Add(priorityContentOutterCollumn);
            }
            doc.Add(new Paragraph(" ", normalDoc));
            #endregion

            #region Attachments
            // The attachment list follows. Each item is a one-row, four-column table at 70% width
            // with relative widths 3, 4, 2, 61. The columns are a bordered tick box, the item
            // number, a borderless spacer and the borderless label.
            doc.Add(new Paragraph("THE APPLICATION IS ACCOMPANIED BY THE FOLLOWING:", normalDoc));
            doc.Add(new Paragraph(" ", noMatter));

            #region d2 register
            PdfPTable chkD2Table = new PdfPTable(4);
            chkD2Table.DefaultCell.Border = Rectangle.NO_BORDER;
            chkD2Table.WidthPercentage = 70;
            chkD2Table.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell chkboxD2 = new PdfPCell();
            chkboxD2.VerticalAlignment = Element.ALIGN_LEFT;
            // Item 1 depends only on the d2RegisterLodged flag. When the flag is false, a
            // single-space paragraph keeps the empty box at line height.
            if (ds1Object.d2RegisterLodged)
            {
                chkboxD2.AddElement(new Paragraph(" X", normalDoc));
            }
            else
            {
                chkboxD2.AddElement(new Paragraph(" ", normalDoc));
            }


                // Items 1 to 10 carry fixed number text such as "1. ". Any later items take their
                // number from the attachmentNumber counter instead.
                PdfPCell numD2 = new PdfPCell();
            numD2.VerticalAlignment = Element.ALIGN_LEFT;
            numD2.AddElement(new Paragraph("1. ", normalDoc));
            numD2.Border = Rectangle.NO_BORDER;

            // This borderless spacer cell is created once here. The same object is passed as the
            // third cell of every later attachment row, including the assignment row and the D4
            // transaction rows.
            PdfPCell emptyChkD2 = new PdfPCell();
            emptyChkD2.VerticalAlignment = Element.ALIGN_LEFT;
            emptyChkD2.AddElement(new Paragraph(" ", normalDoc));
            emptyChkD2.Border = Rectangle.NO_BORDER;

            PdfPCell textNameD2 = new PdfPCell();
            textNameD2.VerticalAlignment = Element.ALIGN_LEFT;
            textNameD2.AddElement(new Paragraph("Register sheet on form D2.", normalDoc));
            textNameD2.Border = Rectangle.NO_BORDER;

            chkD2Table.AddCell(chkboxD2);
            chkD2Table.AddCell(numD2);
            chkD2Table.AddCell(emptyChkD2);
            chkD2Table.AddCell(textNameD2);

            float[] widthsChkD2Table = new float[] { 3f, 4f, 2f, 61f };
            chkD2Table.SetWidths(widthsChkD2Table);
            doc.Add(chkD2Table);
            #endregion

            #region d3 register
            PdfPTable chkD3Table = new PdfPTable(4);
            chkD3Table.DefaultCell.Border = Rectangle.NO_BORDER;
            chkD3Table.WidthPercentage = 70;
            chkD3Table.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell chkboxD3 = new PdfPCell();
            chkboxD3.VerticalAlignment = Element.ALIGN_LEFT;
            // Item 2 is ticked when d3DeclarationLodged is true or when cm.DocumentExists reports
            // a "D3D" entry in recAttachments. Either condition is enough, and the flag is tested
            // first.
            if ((ds1Object.d3DeclarationLodged) || (cm.DocumentExists(ds1Object.recAttachments, "D3D")))
            {
                chkboxD3.AddElement(new Paragraph(" X", normalDoc));
            }
            else
            {
                chkboxD3.AddElement(new Paragraph(" ", normalDoc));
            }


                PdfPCell numD3 = new PdfPCell();
            numD3.VerticalAlignment = Element.ALIGN_LEFT;
            numD3.AddElement(new Paragraph("2. ", normalDoc));
            numD3.Border = Rectangle.NO_BORDER;

            PdfPCell textNameD3 = new PdfPCell();
            textNameD3.VerticalAlignment = Element.ALIGN_LEFT;
            textNameD3.AddElement(new Paragraph("Declaration and power of attorney on form D3.", normalDoc));
            textNameD3.Border = Rectangle.NO_BORDER;

            chkD3Table.AddCell(chkboxD3);
            chkD3Table.AddCell(numD3);
            chkD3Table.AddCell(emptyChkD2);
            chkD3Table.AddCell(textNameD3);

            float[] widthsChkD3Table = new float[] { 3f, 4f, 2f, 61f };
            chkD3Table.SetWidths(widthsChkD3Table);
            doc.Add(chkD3Table);
            #endregion

            #region d6 definitive statement
            PdfPTable chkD6Table = new PdfPTable(4);
            chkD6Table.DefaultCell.Border = Rectangle.NO_BORDER;
            chkD6Table.WidthPercentage = 70;
            chkD6Table.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell chkboxD6 = new PdfPCell();
            chkboxD6.VerticalAlignment = Element.ALIGN_LEFT;
            // Item 3 is ticked from d6DefinitiveLodged alone. The sheet count in its label is
            // worked out separately just below and does not affect the tick.
            if (ds1Object.d6DefinitiveLodged)
            {
                chkboxD6.AddElement(new Paragraph(" X", normalDoc));
            }
            else
            {
                chkboxD6.AddElement(new Paragraph(" ", normalDoc));
            }


                PdfPCell numD6 = new PdfPCell();
            numD6.VerticalAlignment = Element.ALIGN_LEFT;
            numD6.AddElement(new Paragraph("3. ", normalDoc));
            numD6.Border = Rectangle.NO_BORDER;

            PdfPCell textNameD6 = new PdfPCell();
            textNameD6.VerticalAlignment = Element.ALIGN_LEFT;
            // The sheet count prefers the explicit representationPages value. When that value is 0
            // or less, or is not a number, the number of drawings is used instead.
            if (ds1Object.d6DefinitiveStatement != null)
            {
                // When representationPages is null, the drawings array is never consulted, and the
                // label ends with "Sheets: " and no count.
                if (ds1Object.representationPages != null)
                {
                    int repPages;
                    // Examples: representationPages "3" prints "Sheets: 3". The values "0", "-2"
                    // or "abc" with four drawings print "Sheets: 4". The same values with no
                    // drawings array leave the count blank. TryParse and the positive check both
                    // have to pass before the stored string is used.
                    if (int.TryParse(ds1Object.representationPages, out repPages) && repPages > 0)
                    {
                        // The stored string is printed rather than repPages. Since int.TryParse
                        // accepts surrounding white space, a value such as " 3" is printed with
                        // its spacing kept.
                        textNameD6.AddElement(new Paragraph("Representation.  Sheets: " + ds1Object.representationPages, normalDoc));
                    }
                    else
                    {
                        if (ds1Object.d6DefinitiveStatement.drawings != null)
                        {
                            // The fallback count is the length of the drawings array, including
                            // any null entries it holds.
                            textNameD6.AddElement(new Paragraph("Representation.  Sheets: " + ds1Object.d6DefinitiveStatement.drawings.Length, normalDoc));
                        }
                        else
                        {
                            textNameD6.AddElement(new Paragraph("Representation.  Sheets: ", normalDoc));
                        }
                    }
                }
                else
                {
                    textNameD6.AddElement(new Paragraph("Representation.  Sheets: ", normalDoc));
                }
            }
            else
            {
                // A null d6DefinitiveStatement also leaves the count blank, whatever
                // representationPages says.
                textNameD6.AddElement(new Paragraph("Representation.  Sheets: ", normalDoc));
            }
            
            textNameD6.Border = Rectangle.NO_BORDER;

            chkD6Table.AddCell(chkboxD6);
            chkD6Table.AddCell(numD6);
            chkD6Table.AddCell(emptyChkD2);
            chkD6Table.AddCell(textNameD6);

            float[] widthsChkD6Table = new float[] { 3f, 4f, 2f, 61f };
            chkD6Table.SetWidths(widthsChkD6Table);
            doc.Add(chkD6Table);
            #endregion

            #region d8 publication
            PdfPTable chkD8Table = new PdfPTable(4);
            chkD8Table.DefaultCell.Border = Rectangle.NO_BORDER;
            chkD8Table.WidthPercentage = 70;
            chkD8Table.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell chkboxD8 = new PdfPCell();
            chkboxD8.VerticalAlignment = Element.ALIGN_LEFT;
            // Item 4 follows the same either-or rule as item 2, using the d8PublicationLodged flag
            // and the document code "D8P".
            if ((ds1Object.d8PublicationLodged) || (cm.DocumentExists(ds1Object.recAttachments, "D8P")))
            {
                chkboxD8.AddElement(new Paragraph(" X", normalDoc));
            }
            else
            {
                chkboxD8.AddElement(new Paragraph(" ", normalDoc));
            }

            PdfPCell numD8 = new PdfPCell();
            numD8.VerticalAlignment = Element.ALIGN_LEFT;
            numD8.AddElement(new Paragraph("4. ", normalDoc));
            numD8.Border = Rectangle.NO_BORDER;

            PdfPCell textNameD8 = new PdfPCell();
            textNameD8.VerticalAlignment = Element.ALIGN_LEFT;
            textNameD8.AddElement(new Paragraph("Publication particulars on Form D8.", normalDoc));
            textNameD8.Border = Rectangle.NO_BORDER;

            chkD8Table.AddCell(chkboxD8);
            chkD8Table.AddCell(numD8);
            chkD8Table.AddCell(emptyChkD2);
            chkD8Table.AddCell(textNameD8);

            float[] widthsChkD8Table = new float[] { 3f, 4f, 2f, 61f };
            chkD8Table.SetWidths(widthsChkD8Table);
            doc.Add(chkD8Table);
            #endregion

            #region Drawings
            PdfPTable chkD6dTable = new PdfPTable(4);
            chkD6dTable.DefaultCell.Border = Rectangle.NO_BORDER;
            chkD6dTable.WidthPercentage = 70;
            chkD6dTable.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell chkboxD6d = new PdfPCell();
            chkboxD6d.VerticalAlignment = Element.ALIGN_LEFT;
            // Item 5 is ticked whenever a drawings array exists, even an empty one. Its tick does
            // not depend on d6DefinitiveLodged.
            if (ds1Object.d6DefinitiveStatement.drawings != null)
            {
                chkboxD6d.AddElement(new Paragraph(" X", normalDoc));
            }
            else
            {
                chkboxD6d.AddElement(new Paragraph(" ", normalDoc));
            }
            

            PdfPCell numD6d = new PdfPCell();
            numD6d.VerticalAlignment = Element.ALIGN_LEFT;
            numD6d.AddElement(new Paragraph("5. ", normalDoc));
            numD6d.Border = Rectangle.NO_BORDER;

            PdfPCell textNameD6d = new PdfPCell();
            textNameD6d.VerticalAlignment = Element.ALIGN_LEFT;
            textNameD6d.AddElement(new Paragraph("Drawing for publication.", normalDoc));
            textNameD6d.Border = Rectangle.NO_BORDER;

            chkD6dTable.AddCell(chkboxD6d);
            chkD6dTable.AddCell(numD6d);
            chkD6dTable.AddCell(emptyChkD2);
            chkD6dTable.AddCell(textNameD6d);

            float[] widthsChkD6dTable = new float[] { 3f, 4f, 2f, 61f };
            chkD6dTable.SetWidths(widthsChkD6dTable);
            doc.Add(chkD6dTable);
            #endregion

            #region Priority Document
            PdfPTable chkPriTable = new PdfPTable(4);
            chkPriTable.DefaultCell.Border = Rectangle.NO_BORDER;
            chkPriTable.WidthPercentage = 70;
            chkPriTable.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell chkboxPri = new PdfPCell();
            chkboxPri.VerticalAlignment = Element.ALIGN_LEFT;
            // Items 6 to 9 are ticked only when recAttachments is non-null and cm.DocumentExists
            // finds a given code. The codes are "PRD" for item 6, "TLP" for item 7, "APR" for item
            // 8 and "D9R" for item 9.
            if (ds1Object.recAttachments != null)
            {
                if (cm.DocumentExists(ds1Object.recAttachments, "PRD"))
                {
                    chkboxPri.AddElement(new Paragraph(" X", normalDoc));
                }
                else
                {
                    chkboxPri.AddElement(new Paragraph(" ", normalDoc));
                }
            }
            else
            {
                chkboxPri.AddElement(new Paragraph(" ", normalDoc));
            }

            PdfPCell numPri = new PdfPCell();
            numPri.VerticalAlignment = Element.ALIGN_LEFT;
            numPri.AddElement(new Paragraph("6. ", normalDoc));
            numPri.Border = Rectangle.NO_BORDER;

            PdfPCell textNamePri = new PdfPCell();
            textNamePri.VerticalAlignment = Element.ALIGN_LEFT;
            textNamePri.AddElement(new Paragraph("Certified priority document(s).", normalDoc));
            textNamePri.Border = Rectangle.NO_BORDER;

            chkPriTable.AddCell(chkboxPri);
            chkPriTable.AddCell(numPri);
            chkPriTable.AddCell(emptyChkD2);
            chkPriTable.AddCell(textNamePri);

            float[] widthsChkPriTable = new float[] { 3f, 4f, 2f, 61f };
            chkPriTable.SetWidths(widthsChkPriTable);
            doc.Add(chkPriTable);
            #endregion

            #region d6d
            PdfPTable chkpricertTable = new PdfPTable(4);
            chkpricertTable.DefaultCell.Border = Rectangle.NO_BORDER;
            chkpricertTable.WidthPercentage = 70;
            chkpricertTable.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell chkboxpriR0 = new PdfPCell();
            chkboxpriR0.VerticalAlignment = Element.ALIGN_LEFT;
            // Item 7 checks the code "TLP". A null recAttachments and a missing code both give a
            // box holding a single space.
            if (ds1Object.recAttachments != null)
            {
                if (cm.DocumentExists(ds1Object.recAttachments, "TLP"))
                {
                    chkboxpriR0.AddElement(new Paragraph(" X", normalDoc));
                }
                else
                {
                    chkboxpriR0.AddElement(new Paragraph(" ", normalDoc));
                }
            }
            else
            {
                chkboxpriR0.AddElement(new Paragraph(" ", normalDoc));
            }

            PdfPCell numpriR0 = new PdfPCell();
            numpriR0.VerticalAlignment = Element.ALIGN_LEFT;
            numpriR0.AddElement(new Paragraph("7. ", normalDoc));
            numpriR0.Border = Rectangle.NO_BORDER;

            PdfPCell textNamepriR0 = new PdfPCell();
            textNamepriR0.VerticalAlignment = Element.ALIGN_LEFT;
            textNamepriR0.AddElement(new Paragraph("Translation of priority document(s).", normalDoc));
            textNamepriR0.Border = Rectangle.NO_BORDER;

            chkpricertTable.AddCell(chkboxpriR0);
            chkpricertTable.AddCell(numpriR0);
            chkpricertTable.AddCell(emptyChkD2);
            chkpricertTable.AddCell(textNamepriR0);

            float[] widthschkpricertTable = new float[] { 3f, 4f, 2f, 61f };
            chkpricertTable.SetWidths(widthschkpricertTable);
            doc.Add(chkpricertTable);
            #endregion

            #region Assignment - 6dc
            PdfPTable chkAssTable = new PdfPTable(4);
            chkAssTable.DefaultCell.Border = Rectangle.NO_BORDER;
            chkAssTable.WidthPercentage = 70;
            chkAssTable.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell chkboxAss = new PdfPCell();
            chkboxAss.VerticalAlignment = Element.ALIGN_LEFT;
            if (ds1Object.recAttachments != null)
            {
                if (cm.DocumentExists(ds1Object.recAttachments, "APR"))
                {
                    chkboxAss.AddElement(new Paragraph(" X", normalDoc));
                }
            }
            else
            {
                chkboxAss.AddElement(new Paragraph(" ", normalDoc));
            }

            PdfPCell numAss = new PdfPCell();
            numAss.VerticalAlignment = Element.ALIGN_LEFT;
            numAss.AddElement(new Paragraph("8. ", normalDoc));
            numAss.Border = Rectangle.NO_BORDER;

            PdfPCell textNameAss = new PdfPCell();
            textNameAss.VerticalAlignment = Element.ALIGN_LEFT;
            textNameAss.AddElement(new Paragraph("Assignment of priority rights.", normalDoc));
            textNameAss.Border = Rectangle.NO_BORDER;

            chkAssTable.AddCell(chkboxAss);
            chkAssTable.AddCell(numAss);
            chkAssTable.AddCell(emptyChkD2);
            chkAssTable.AddCell(textNameAss);

            float[] widthsChkAssTable = new float[] { 3f, 4f, 2f, 61f };
            chkAssTable.SetWidths(widthsChkAssTable);
            doc.Add(chkAssTable);
            #endregion

            #region request
            PdfPTable chkD9rTable = new PdfPTable(4);
            chkD9rTable.DefaultCell.Border = Rectangle.NO_BORDER;
            chkD9rTable.WidthPercentage = 70;
            chkD9rTable.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell chkboxD9r = new PdfPCell();
            chkboxD9r.VerticalAlignment = Element.ALIGN_LEFT;
            if (ds1Object.recAttachments != null)
            {
                // Item 9 checks the code "D9R", with the same null handling as items 6 and 7.
                if (cm.DocumentExists(ds1Object.recAttachments, "D9R"))
                {
                    chkboxD9r.AddElement(new Paragraph(" X", normalDoc));
                }
                else
                {
                    chkboxD9r.AddElement(new Paragraph(" ", normalDoc));
                }
            }
            else
            {
                chkboxD9r.AddElement(new Paragraph(" ", normalDoc));
            }

            PdfPCell numD9r = new PdfPCell();
            numD9r.VerticalAlignment = Element.ALIGN_LEFT;
            numD9r.AddElement(new Paragraph("9. ", normalDoc));
            numD9r.Border = Rectangle.NO_BORDER;

            PdfPCell textNameD9r = new PdfPCell();
            textNameD9r.VerticalAlignment = Element.ALIGN_LEFT;
            textNameD9r.AddElement(new Paragraph("Request for classification on Form D9.", normalDoc));
            textNameD9r.Border = Rectangle.NO_BORDER;

            chkD9rTable.AddCell(chkboxD9r);
            chkD9rTable.AddCell(numD9r);
            chkD9rTable.AddCell(emptyChkD2);
            chkD9rTable.AddCell(textNameD9r);

            float[] widthsChkD9rTable = new float[] { 3f, 4f, 2f, 61f };
            chkD9rTable.SetWidths(widthsChkD9rTable);
            doc.Add(chkD9rTable);
            #endregion

            #region D6s
            PdfPTable chdd6sTable = new PdfPTable(4);
            chdd6sTable.DefaultCell.Border = Rectangle.NO_BORDER;
            chdd6sTable.WidthPercentage = 70;
            chdd6sTable.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell chkboxd6s = new PdfPCell();
            chkboxd6s.VerticalAlignment = Element.ALIGN_LEFT;
            // Item 10 is ticked whenever d6DefinitiveStatement is present, whatever its statements
            // or drawings contain.
            if (ds1Object.d6DefinitiveStatement != null)
            {
                chkboxd6s.AddElement(new Paragraph(" X", normalDoc));
            }
            else
            {
                chkboxd6s.AddElement(new Paragraph(" ", normalDoc));
            }


                PdfPCell numd6s = new PdfPCell();
            numd6s.VerticalAlignment = Element.ALIGN_LEFT;
            numd6s.AddElement(new Paragraph("10. ", normalDoc));
            numd6s.Border = Rectangle.NO_BORDER;

            PdfPCell textNamed6s = new PdfPCell();
            textNamed6s.VerticalAlignment = Element.ALIGN_LEFT;
            textNamed6s.AddElement(new Paragraph("Definitive statement and/or explanatory statement.", normalDoc));
            textNamed6s.Border = Rectangle.NO_BORDER;

            chdd6sTable.AddCell(chkboxd6s);
            chdd6sTable.AddCell(numd6s);
            chdd6sTable.AddCell(emptyChkD2);
            chdd6sTable.AddCell(textNamed6s);

            float[] widthsChkd6sTable = new float[] { 3f, 4f, 2f, 61f };
            chdd6sTable.SetWidths(widthsChkd6sTable);
            doc.Add(chdd6sTable);
            #endregion

            // Items 1 to 10 are fixed. The counter starts at 10 and is incremented before each
            // optional row is built, so the first optional row is 11. With an "ASS" document and
            // two D4 transactions the rows are 11, 12 and 13. Without the assignment the two
            // transactions become 11 and 12.
            int attachmentNumber = 10;

            #region Assignment
            // The assignment row appears only when cm.DocumentExists finds "ASS". Otherwise no row
            // is printed and the counter passes straight to the D4 rows.
            if (cm.DocumentExists(ds1Object.recAttachments, "ASS"))
            {
                attachmentNumber++;
                PdfPTable chkassTable = new PdfPTable(4);
                chkassTable.DefaultCell.Border = Rectangle.NO_BORDER;
                chkassTable.WidthPercentage = 70;
                chkassTable.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell chkboxass = new PdfPCell();
                chkboxass.VerticalAlignment = Element.ALIGN_LEFT;
                // These checks repeat the test that guards the whole block, with the same tick box
                // handling as items 6 to 9.
                if (ds1Object.recAttachments != null)
                {
                    if (cm.DocumentExists(ds1Object.recAttachments, "ASS"))
                    {
                        chkboxass.AddElement(new Paragraph(" X", normalDoc));
                    }
                    else
                    {
                        chkboxass.AddElement(new Paragraph(" ", normalDoc));
                    }
                }
                else
                {
                    chkboxass.AddElement(new Paragraph(" ", normalDoc));
                }

                PdfPCell numass = new PdfPCell();
                numass.VerticalAlignment = Element.ALIGN_LEFT;
                // The number text is a leading space, the counter value and a full stop; for
                // example, " 11.".
                numass.AddElement(new Paragraph(" " + attachmentNumber.ToString() + ".", normalDoc));
                numass.Border = Rectangle.NO_BORDER;

                PdfPCell textNameass = new PdfPCell();
                textNameass.VerticalAlignment = Element.ALIGN_LEFT;
                textNameass.AddElement(new Paragraph("Assignment document.", normalDoc));
                textNameass.Border = Rectangle.NO_BORDER;

                chkassTable.AddCell(chkboxass);
                chkassTable.AddCell(numass);
                chkassTable.AddCell(emptyChkD2);
                chkassTable.AddCell(textNameass);

                float[] widthsChkassTable = new float[] { 3f, 4f, 2f, 61f };
                chkassTable.SetWidths(widthsChkassTable);
                doc.Add(chkassTable);
            }
            #endregion

            // One row is printed per D4 transaction, but only when d4RequestToRegistrarLodged is
            // true. The D4 pages further down are driven by null checks on d4RequestToRegistrar
            // and its transactionDetails, not by this flag.
            if (ds1Object.d4RequestToRegistrarLodged)
            {
                for (int i0 = 0; i0 < ds1Object.d4RequestToRegistrar.transactionDetails.Length; i0++)
                {
                    attachmentNumber++;
                    // No default-cell border is set on this table. That has no visible effect,
                    // because every cell added is an explicit PdfPCell with its own border
                    // settings.
                    PdfPTable chkD4Table = new PdfPTable(4);
                    
                    chkD4Table.WidthPercentage = 70;
                    chkD4Table.HorizontalAlignment = Element.ALIGN_LEFT;


                    PdfPCell chkboxD4 = new PdfPCell();
                    chkboxD4.VerticalAlignment = Element.ALIGN_LEFT;
                    // Every D4 row is pre-ticked with an X in the 7-point font. No per-transaction
                    // condition is checked.
                    chkboxD4.AddElement(new Paragraph(" X", basicContent));

                    PdfPCell numD4 = new PdfPCell();
                    numD4.VerticalAlignment = Element.ALIGN_LEFT;
                    numD4.AddElement(new Paragraph( " " + attachmentNumber.ToString() + ".", normalDoc));
                    numD4.Border = Rectangle.NO_BORDER;

                    PdfPCell textNameD4 = new PdfPCell();
                    textNameD4.VerticalAlignment = Element.ALIGN_LEFT;
                    string strDescription = "";
                    // A transaction with useOwnDescription set prints its descriptionForDisplay.
                    // Otherwise GetD4Description turns transactionCode into a fixed label: "DOR"
                    // gives "Form D4 - Delay of registration of the design", and an unlisted code
                    // gives an empty label.
                    if (ds1Object.d4RequestToRegistrar.transactionDetails[i0].useOwnDescription)
                    {
                        strDescription = ds1Object.d4RequestToRegistrar.transactionDetails[i0].descriptionForDisplay;
                    }
                    else
                    {
                        strDescription = GetD4Description(ds1Object.d4RequestToRegistrar.transactionDetails[i0].transactionCode);
                    }
                    textNameD4.AddElement(new Paragraph(" " + strDescription, normalDoc));
                    textNameD4.Border = Rectangle.NO_BORDER;

                    chkD4Table.AddCell(chkboxD4);
                    chkD4Table.AddCell(numD4);
                    chkD4Table.AddCell(emptyChkD2);
                    chkD4Table.AddCell(textNameD4);

                    float[] widthsChkD4Table = new float[] { 3f, 4f, 2f, 61f };
                    chkD4Table.SetWidths(widthsChkD4Table);
                    doc.Add(chkD4Table);
                }
            }
            #endregion

            // A 3-point spacer plus a default-size blank line separate the attachment list from
            // the date and signature block.
            doc.Add(new Paragraph(" ", noMatter));
            doc.Add(new Paragraph(" "));


            #region Date this

            // The date and signature lines are fixed dotted and underscored text, left for
            // completion by hand. None of ds1Object's values appear here.
            doc.Add(new Paragraph("Date this............day of .......................................", normalDoc));
            doc.Add(new Paragraph(" ", normalDoc));
            doc.Add(new Paragraph(" ", normalDoc));
            // The underline is a Chunk added straight to the document in the default font. The
            // paragraph after it places the "Signature of Applicant(s)" caption, indented with
            // spaces, beneath it.
            doc.Add(new Chunk("__________________________"));
            doc.Add(new Paragraph("            Signature of Applicant(s)", normalDoc));
            doc.Add(new Paragraph(" ", normalDoc));

            //address for service description
            PdfPTable addrForServiceHeaderTable = new PdfPTable(1);
            // The address for service is a one-column caption table at 70% width, followed by the
            // three-column content row that also holds the registrar's stamp box.
            addrForServiceHeaderTable.DefaultCell.Border = Rectangle.NO_BORDER;
            addrForServiceHeaderTable.WidthPercentage = 70;
            addrForServiceHeaderTable.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell addrForServiceHeaderCollumn = new PdfPCell();
            addrForServiceHeaderCollumn.VerticalAlignment = Element.ALIGN_LEFT;
            addrForServiceHeaderCollumn.AddElement(new Paragraph("Address for service:", normalDoc));
            addrForServiceHeaderCollumn.Border = Rectangle.NO_BORDER;

            addrForServiceHeaderTable.AddCell(addrForServiceHeaderCollumn);

            float[] widthsAddrForServiceHeaderTable = new float[] { 70f };
            addrForServiceHeaderTable.SetWidths(widthsAddrForServiceHeaderTable);
            doc.Add(addrForServiceHeaderTable);


            //address for service content
            PdfPTable addrForServiceContentTable = new PdfPTable(3);
            // Three columns with relative widths 65, 5, 20 hold the bordered address box, a
            // borderless gap and the bordered official date stamp box, side by side across 90% of
            // the page.
            addrForServiceContentTable.DefaultCell.Border = Rectangle.NO_BORDER;
            addrForServiceContentTable.WidthPercentage = 90;
            addrForServiceContentTable.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell addrForServiceContentCollumn = new PdfPCell();
            addrForServiceContentCollumn.VerticalAlignment = Element.ALIGN_LEFT;
            // cm.AddressToString(ds1Object.addressForService) supplies the whole address as one
            // phrase. The same call fills the address boxes on D2, D4 and D8.
            addrForServiceContentCollumn.AddElement(new Phrase(cm.AddressToString(ds1Object.addressForService), normalDoc));

            PdfPCell addrForServiceContentCollumn2 = new PdfPCell();
            addrForServiceContentCollumn2.VerticalAlignment = Element.ALIGN_LEFT;
            addrForServiceContentCollumn2.AddElement(new Paragraph(" ", normalDoc));
            addrForServiceContentCollumn2.Border = Rectangle.NO_BORDER;

            PdfPCell addrForServiceContentCollumn3 = new PdfPCell();
            addrForServiceContentCollumn3.VerticalAlignment = Element.ALIGN_LEFT;

            // The stamp box holds a centred caption, two blank lines, an underscore line and the
            // centred "Registrar of Designs" caption. This leaves space above the line for a
            // physical stamp.
            Paragraph para = new Paragraph("Official date stamp", normalDoc);
            para.Alignment = Element.ALIGN_CENTER;
            addrForServiceContentCollumn3.AddElement(para);
            addrForServiceContentCollumn3.AddElement(new Paragraph(" ", normalDoc));
            addrForServiceContentCollumn3.AddElement(new Paragraph(" ", normalDoc));

            Paragraph para1 = new Paragraph("___________________", normalDoc);
            para1.Alignment = Element.ALIGN_CENTER;
            addrForServiceContentCollumn3.AddElement(para1);

            Paragraph para2 = new Paragraph("Registrar of Designs", normalDoc);
            para2.Alignment = Element.ALIGN_CENTER;
            addrForServiceContentCollumn3.AddElement(para2);


            addrForServiceContentTable.AddCell(addrForServiceContentCollumn);
            addrForServiceContentTable.AddCell(addrForServiceContentCollumn2);
            addrForServiceContentTable.AddCell(addrForServiceContentCollumn3);

            float[] widthsAddrForServiceContentTable = new float[] { 65f, 5f, 20f };
            addrForServiceContentTable.SetWidths(widthsAddrForServiceContentTable);
            doc.Add(addrForServiceContentTable);
            #endregion

            #endregion //End of Form D1



                

                #region Page 2 - Form D2

                // Form D2 starts on a new page. From here each form opens the same way: a header
                // table, then an official-details grid with "NONE" in the application number box.
                doc.NewPage();
            #region Form Header

            PdfPTable tableHeaderd2 = new PdfPTable(1);
            tableHeaderd2.DefaultCell.Border = Rectangle.NO_BORDER;
            tableHeaderd2.WidthPercentage = 100;
            tableHeaderd2.HorizontalAlignment = Element.ALIGN_CENTER;

            PdfPCell headerCollumnd2 = new PdfPCell();
            headerCollumnd2.VerticalAlignment = Element.ALIGN_CENTER;

            Paragraph paragraphd2 = new Paragraph("FORM D2", normalDoc);
            paragraphd2.Alignment = Element.ALIGN_LEFT;
            headerCollumnd2.AddElement(paragraphd2);
            
            paragraphd2 = new Paragraph("REPUBLIC OF SOUTH AFRICA", normalDoc);
            paragraphd2.Alignment = Element.ALIGN_CENTER;
            headerCollumnd2.AddElement(paragraphd2);

            paragraphd2 = new Paragraph("DESIGN ACT,1993", normalDoc);
            paragraphd2.Alignment = Element.ALIGN_CENTER;
            headerCollumnd2.AddElement(paragraphd2);

            paragraphd2 = new Paragraph("REGISTER OF DESIGNS", boldFont);
            paragraphd2.Alignment = Element.ALIGN_CENTER;
            headerCollumnd2.AddElement(paragraphd2);

            headerCollumnd2.Border = Rectangle.NO_BORDER;
            headerCollumnd2.HorizontalAlignment = Element.ALIGN_CENTER;
            tableHeaderd2.AddCell(headerCollumnd2);
            doc.Add(tableHeaderd2);
            doc.Add(new Paragraph(" "));

            // The official grid pairs a row of captions with a row of values, each as its own
            // three-column table with equal widths 30, 30, 30. The middle column is a borderless
            // gap, so the outer two columns read as separate boxes.
            PdfPTable tableOfficialAppD2OutterCollumn = new PdfPTable(3);
            tableOfficialAppD2OutterCollumn.DefaultCell.Border = Rectangle.NO_BORDER;
            tableOfficialAppD2OutterCollumn.WidthPercentage = 90;
            tableOfficialAppD2OutterCollumn.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell officialAppD2OutterCollumnA = new PdfPCell();
            officialAppD2OutterCollumnA.VerticalAlignment = Element.ALIGN_LEFT;
            officialAppD2OutterCollumnA.AddElement(new Paragraph("Official application No.:", normalDoc));

            PdfPCell officialAppD2OutterCollumnB = new PdfPCell();
            officialAppD2OutterCollumnB.VerticalAlignment = Element.ALIGN_LEFT;
            officialAppD2OutterCollumnB.AddElement(new Paragraph(" ", normalDoc));
            officialAppD2OutterCollumnB.Border = Rectangle.NO_BORDER;

            PdfPCell officialAppD2OutterCollumnC = new PdfPCell();
            officialAppD2OutterCollumnC.VerticalAlignment = Element.ALIGN_LEFT;
            officialAppD2OutterCollumnC.AddElement(new Paragraph("Date of lodgement:", normalDoc));


            tableOfficialAppD2OutterCollumn.AddCell(officialAppD2OutterCollumnA);
            tableOfficialAppD2OutterCollumn.AddCell(officialAppD2OutterCollumnB);
            tableOfficialAppD2OutterCollumn.AddCell(officialAppD2OutterCollumnC);

            float[] widthsOfficialAppD2Table = new float[] { 30f, 30f, 30f };
            tableOfficialAppD2OutterCollumn.SetWidths(widthsOfficialAppD2Table);
            doc.Add(tableOfficialAppD2OutterCollumn);


            PdfPTable officialInD2OutterCollumn = new PdfPTable(3);
            officialInD2OutterCollumn.DefaultCell.Border = Rectangle.NO_BORDER;
            officialInD2OutterCollumn.WidthPercentage = 90;
            officialInD2OutterCollumn.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell officialInD2OutterCollumnA = new PdfPCell();
            officialInD2OutterCollumnA.VerticalAlignment = Element.ALIGN_LEFT;
            officialInD2OutterCollumnA.AddElement(new Paragraph("NONE", font15Bold));

            PdfPCell officialInD2OutterCollumnB = new PdfPCell();
            officialInD2OutterCollumnB.VerticalAlignment = Element.ALIGN_LEFT;
            officialInD2OutterCollumnB.AddElement(new Paragraph(" ", normalDoc));
            officialInD2OutterCollumnB.Border = Rectangle.NO_BORDER;

            PdfPCell officialInD2OutterCollumnC = new PdfPCell();
            officialInD2OutterCollumnC.VerticalAlignment = Element.ALIGN_LEFT;
            // The lodgement date value box holds a single space, so it prints empty for completion
            // by the office.
            officialInD2OutterCollumnC.AddElement(new Paragraph(" ", normalDoc));


            officialInD2OutterCollumn.AddCell(officialInD2OutterCollumnA);
            officialInD2OutterCollumn.AddCell(officialInD2OutterCollumnB);
            officialInD2OutterCollumn.AddCell(officialInD2OutterCollumnC);

            float[] widthsInD2Table = new float[] { 30f, 30f, 30f };
            officialInD2OutterCollumn.SetWidths(widthsInD2Table);
            doc.Add(officialInD2OutterCollumn);

            doc.Add(new Paragraph(" "));

            PdfPTable tableOfficialAppD2OutterCollumn2 = new PdfPTable(3);
            tableOfficialAppD2OutterCollumn2.DefaultCell.Border = Rectangle.NO_BORDER;
            tableOfficialAppD2OutterCollumn2.WidthPercentage = 90;
            tableOfficialAppD2OutterCollumn2.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell officialAppD2OutterCollumnA2 = new PdfPCell();
            officialAppD2OutterCollumnA2.VerticalAlignment = Element.ALIGN_LEFT;
            officialAppD2OutterCollumnA2.AddElement(new Paragraph("Date of registration:", normalDoc));

            PdfPCell officialAppD2OutterCollumnB2 = new PdfPCell();
            officialAppD2OutterCollumnB2.VerticalAlignment = Element.ALIGN_LEFT;
            // Both date of registration and the middle gap are blank; registration date has no
            // source in ds1Object on this page.
            officialAppD2OutterCollumnB2.AddElement(new Paragraph(" ", normalDoc));
            officialAppD2OutterCollumnB2.Border = Rectangle.NO_BORDER;

            PdfPCell officialAppD2OutterCollumnC2 = new PdfPCell();
            officialAppD2OutterCollumnC2.VerticalAlignment = Element.ALIGN_LEFT;
            officialAppD2OutterCollumnC2.AddElement(new Paragraph("Classification:", normalDoc));


            tableOfficialAppD2OutterCollumn2.AddCell(officialAppD2OutterCollumnA2);
            tableOfficialAppD2OutterCollumn2.AddCell(officialAppD2OutterCollumnB2);
            tableOfficialAppD2OutterCollumn2.AddCell(officialAppD2OutterCollumnC2);

            float[] widthsOfficialAppD2Table2 = new float[] { 30f, 30f, 30f };
            tableOfficialAppD2OutterCollumn2.SetWidths(widthsOfficialAppD2Table2);
            doc.Add(tableOfficialAppD2OutterCollumn2);

            PdfPTable officialInD2OutterCollumn2 = new PdfPTable(3);
            officialInD2OutterCollumn2.DefaultCell.Border = Rectangle.NO_BORDER;
            officialInD2OutterCollumn2.WidthPercentage = 90;
            officialInD2OutterCollumn2.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell officialInD2OutterCollumnA2 = new PdfPCell();
            officialInD2OutterCollumnA2.VerticalAlignment = Element.ALIGN_LEFT;
            officialInD2OutterCollumnA2.AddElement(new Paragraph(" ", normalDoc));

            PdfPCell officialInD2OutterCollumnB2 = new PdfPCell();
            officialInD2OutterCollumnB2.VerticalAlignment = Element.ALIGN_LEFT;
            officialInD2OutterCollumnB2.AddElement(new Paragraph(" ", normalDoc));
            officialInD2OutterCollumnB2.Border = Rectangle.NO_BORDER;

            PdfPCell officialInD2OutterCollumnC2 = new PdfPCell();
            officialInD2OutterCollumnC2.VerticalAlignment = Element.ALIGN_LEFT;
            // Classification is the only filled value in the D2 grid. It shows
            // internationalClassificationNumber exactly as stored, while the registration date
            // beside it stays blank.
            officialInD2OutterCollumnC2.AddElement(new Paragraph(ds1Object.internationalClassificationNumber, normalDoc));


            officialInD2OutterCollumn2.AddCell(officialInD2OutterCollumnA2);
            officialInD2OutterCollumn2.AddCell(officialInD2OutterCollumnB2);
            officialInD2OutterCollumn2.AddCell(officialInD2OutterCollumnC2);

            float[] widthsInD2Table2 = new float[] { 30f, 30f, 30f };
            officialInD2OutterCollumn2.SetWidths(widthsInD2Table2);
            doc.Add(officialInD2OutterCollumn2);

            doc.Add(new Paragraph(" "));
            #endregion

            #region Applicants
            //applicants content
            PdfPTable applicantsContent = new PdfPTable(1);
            applicantsContent.DefaultCell.Border = Rectangle.NO_BORDER;
            // The caption here reads "Full name(s)" without addresses, yet the content below comes
            // from the same cm.ApplicantToString call as on D1. The caption box is 35% wide here,
            // against 40% on D1.
            applicantsContent.WidthPercentage = 35;
            applicantsContent.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell applicantsOutterContent = new PdfPCell();
            applicantsOutterContent.VerticalAlignment = Element.ALIGN_LEFT;
            applicantsOutterContent.AddElement(new Paragraph("Full name(s) of applicant(s):", normalDoc));
            applicantsContent.AddCell(applicantsOutterContent);
            doc.Add(applicantsContent);

            PdfPTable applicableContentOutter = new PdfPTable(1);
            applicableContentOutter.DefaultCell.Border = Rectangle.NO_BORDER;
            applicableContentOutter.WidthPercentage = 90;
            applicableContentOutter.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell applicableContentCollumn = new PdfPCell();
            applicableContentCollumn.VerticalAlignment = Element.ALIGN_LEFT;

            for (int i = 0; i < ds1Object.applicant.Length; i++)
            {
                applicableContentCollumn.AddElement(new Phrase(cm.ApplicantToString(ds1Object.applicant[i]), normalDoc));
            }


            applicableContentOutter.AddCell(applicableContentCollumn);
            doc.Add(applicableContentOutter);
            doc.Add(new Paragraph(" "));

            #endregion

            #region Type of Design
            // A one-column borderless table holding a single space acts as a spacer before the
            // type-of-design row.
            PdfPTable designOutterTabled2 = new PdfPTable(1);
            designOutterTabled2.DefaultCell.Border = Rectangle.NO_BORDER;
            designOutterTabled2.WidthPercentage = 70;
            designOutterTabled2.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell typeContentCollumnd2 = new PdfPCell();
            typeContentCollumnd2.VerticalAlignment = Element.ALIGN_LEFT;
            typeContentCollumnd2.AddElement(new Paragraph(" ", normalDoc));
            typeContentCollumnd2.Border = Rectangle.NO_BORDER;

            designOutterTabled2.AddCell(typeContentCollumnd2);
            doc.Add(designOutterTabled2);

            PdfPTable designOutterTabled2Table = new PdfPTable(5);
            designOutterTabled2Table.DefaultCell.Border = Rectangle.NO_BORDER;
            designOutterTabled2Table.WidthPercentage = 70;
            designOutterTabled2Table.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell typeContentCollumnd2a = new PdfPCell();
            typeContentCollumnd2a.VerticalAlignment = Element.ALIGN_LEFT;
            typeContentCollumnd2a.AddElement(new Paragraph("Type of design", normalDoc));
            typeContentCollumnd2a.Border = Rectangle.NO_BORDER;

            PdfPCell checkCollumnd2a = new PdfPCell();
            checkCollumnd2a.VerticalAlignment = Element.ALIGN_LEFT;
            // This uses the same lowercased match as on D1: "part a" ticks the first box, "part f"
            // the second, and any other value leaves both boxes empty.
            if (ds1Object.designType.ToLower() == "part a")
            {
                checkCollumnd2a.AddElement(new Paragraph(" X", normalDoc));
            }

            PdfPCell typeIdentifierd2a = new PdfPCell();
            typeIdentifierd2a.VerticalAlignment = Element.ALIGN_LEFT;
            typeIdentifierd2a.AddElement(new Paragraph("Part A", normalDoc));
            typeIdentifierd2a.Border = Rectangle.NO_BORDER;

            PdfPCell checkCollumnd2a1 = new PdfPCell();
            checkCollumnd2a1.VerticalAlignment = Element.ALIGN_LEFT;
            if (ds1Object.designType.ToLower() == "part f")
            {
                checkCollumnd2a1.AddElement(new Paragraph(" X", normalDoc));
            }

            PdfPCell typeIdentifierd2a1 = new PdfPCell();
            typeIdentifierd2a1.VerticalAlignment = Element.ALIGN_LEFT;
            typeIdentifierd2a1.AddElement(new Paragraph("Part F", normalDoc));
            typeIdentifierd2a1.Border = Rectangle.NO_BORDER;


            designOutterTabled2Table.AddCell(typeContentCollumnd2a);
            designOutterTabled2Table.AddCell(checkCollumnd2a);
            designOutterTabled2Table.AddCell(typeIdentifierd2a);
            designOutterTabled2Table.AddCell(checkCollumnd2a1);
            designOutterTabled2Table.AddCell(typeIdentifierd2a1);

            float[] widthsTabled2Table = new float[] { 8f, 1f, 8f, 1f, 8f };
            designOutterTabled2Table.SetWidths(widthsTabled2Table);

            doc.Add(designOutterTabled2Table);
            doc.Add(new Paragraph(" ", normalDoc));
            #endregion

            // The release date is printed on its own line here, again formatted through
            // cm.CustomizeDate.
            doc.Add(new Paragraph("Release date (if applicable): " + cm.CustomizeDate(ds1Object.releaseDate), normalDoc));
            // The substituted-applicant block is a header row plus one content row. It appears
            // only when d2Register.applicantSubstituted is non-null. An empty array still prints
            // the headers, over two empty bordered boxes.
            if (ds1Object.d2Register.applicantSubstituted != null)
            {
                doc.Add(new Paragraph(" ", normalDoc));

                PdfPTable applicantSub = new PdfPTable(2);
                applicantSub.DefaultCell.Border = Rectangle.NO_BORDER;
                applicantSub.WidthPercentage = 90;
                applicantSub.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell applHeaderCellSub = new PdfPCell();
                applHeaderCellSub.AddElement(new Paragraph("Applicant substitued: ", normalDoc));
                applHeaderCellSub.VerticalAlignment = Element.ALIGN_LEFT;

                PdfPCell dateHeaderCellSub = new PdfPCell();
                dateHeaderCellSub.AddElement(new Paragraph("Date registrered", normalDoc));
                dateHeaderCellSub.VerticalAlignment = Element.ALIGN_LEFT;

                applicantSub.AddCell(applHeaderCellSub);
                applicantSub.AddCell(dateHeaderCellSub);

                float[] widthsAppPubDocTable = new float[] { 60f, 30f };
                applicantSub.SetWidths(widthsAppPubDocTable);
                doc.Add(applicantSub);

                PdfPTable applContentTableOutterSub = new PdfPTable(2);
                applContentTableOutterSub.DefaultCell.Border = Rectangle.NO_BORDER;
                applContentTableOutterSub.WidthPercentage = 90;
                applContentTableOutterSub.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell applContentCollumnSub = new PdfPCell();
                applContentCollumnSub.VerticalAlignment = Element.ALIGN_LEFT;
                if (ds1Object.d2Register.applicantSubstituted != null)
                {
                    // Names go into the left cell and registration dates from
                    // cm.DateRegAppToString go into the right cell, both in array order. The nth
                    // line of each column therefore refers to the same entry, as long as each
                    // entry's strings take the same number of lines.
                    for (int i = 0; i < ds1Object.d2Register.applicantSubstituted.Length; i++)
                    {
                        applContentCollumnSub.AddElement(new Phrase(cm.ApplicantToString(ds1Object.d2Register.applicantSubstituted[i]), normalDoc));
                    }
                }

                PdfPCell dateCollumnSub = new PdfPCell();
                if (ds1Object.d2Register.applicantSubstituted != null)
                {
                    for (int i = 0; i < ds1Object.d2Register.applicantSubstituted.Length; i++)
                    {
                        dateCollumnSub.AddElement(new Phrase(cm.DateRegAppToString(ds1Object.d2Register.applicantSubstituted[i]), normalDoc));
                    }
                }
                dateCollumnSub.VerticalAlignment = Element.ALIGN_LEFT;
                applContentTableOutterSub.AddCell(applContentCollumnSub);
                applContentTableOutterSub.AddCell(dateCollumnSub);
                float[] widthsappContTableSub = new float[] { 60f, 30f };
                applContentTableOutterSub.SetWidths(widthsappContTableSub);
                doc.Add(applContentTableOutterSub);
            }

            // Assignees use the same 60/30 two-column header and content layout as substituted
            // applicants. The block appears only when the assignees array is non-null.
            if (ds1Object.d2Register.assignees != null)
            {
                doc.Add(new Paragraph(" ", normalDoc));

                PdfPTable applicantAss = new PdfPTable(2);
                applicantAss.DefaultCell.Border = Rectangle.NO_BORDER;
                applicantAss.WidthPercentage = 90;
                applicantAss.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell applHeaderCellAss = new PdfPCell();
                applHeaderCellAss.AddElement(new Paragraph("Assignee(s):", normalDoc));
                applHeaderCellAss.VerticalAlignment = Element.ALIGN_LEFT;

                PdfPCell dateHeaderCellAss = new PdfPCell();
                dateHeaderCellAss.AddElement(new Paragraph("Date registrered", normalDoc));
                dateHeaderCellAss.VerticalAlignment = Element.ALIGN_LEFT;

                applicantAss.AddCell(applHeaderCellAss);
                applicantAss.AddCell(dateHeaderCellAss);

                float[] widthsAppPubDocTableAss = new float[] { 60f, 30f };
                applicantAss.SetWidths(widthsAppPubDocTableAss);
                doc.Add(applicantAss);

                PdfPTable applContentTableOutterAss = new PdfPTable(2);
                applContentTableOutterAss.DefaultCell.Border = Rectangle.NO_BORDER;
                applContentTableOutterAss.WidthPercentage = 90;
                applContentTableOutterAss.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell applContentCollumnAss = new PdfPCell();
                applContentCollumnAss.VerticalAlignment = Element.ALIGN_LEFT;
                if (ds1Object.d2Register.assignees != null)
                {
                    for (int i = 0; i < ds1Object.d2Register.assignees.Length; i++)
                    {
                        // Each assignee is formatted with cm.ApplicantToString, the same call used
                        // for the applicants, and its date comes from cm.DateRegAppToString in the
                        // right column.
                        applContentCollumnAss.AddElement(new Phrase(cm.ApplicantToString(ds1Object.d2Register.assignees[i]), normalDoc));
                    }
                }

                PdfPCell dateCollumnAss = new PdfPCell();
                if (ds1Object.d2Register.assignees != null)
                {
                    for (int i = 0; i < ds1Object.d2Register.assignees.Length; i++)
                    {
                        dateCollumnAss.AddElement(new Phrase(cm.DateRegAppToString(ds1Object.d2Register.assignees[i]), normalDoc));
                    }
                }
                dateCollumnAss.VerticalAlignment = Element.ALIGN_LEFT;
                applContentTableOutterAss.AddCell(applContentCollumnAss);
                applContentTableOutterAss.AddCell(dateCollumnAss);
                float[] widthsappContTableAss = new float[] { 60f, 30f };
                applContentTableOutterAss.SetWidths(widthsappContTableAss);
                doc.Add(applContentTableOutterAss);
            }
            doc.Add(new Paragraph(" ", normalDoc));
            #region Priority
            // D2 repeats the D1 priority grid with identical widths and the same three cases: one
            // row per claim, or a single blank row when the array is empty or null.
            PdfPTable priorityOutterCollumnd2 = new PdfPTable(4);
            priorityOutterCollumnd2.DefaultCell.Border = Rectangle.NO_BORDER;
            priorityOutterCollumnd2.WidthPercentage = 90;
            priorityOutterCollumnd2.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell priorityHeaderCollumnd2 = new PdfPCell();
            priorityHeaderCollumnd2.VerticalAlignment = Element.ALIGN_LEFT;
            priorityHeaderCollumnd2.AddElement(new Paragraph("PRIORITY CLAIMED", normalDoc));

            PdfPCell countryHeaderCollumnd2 = new PdfPCell();
            countryHeaderCollumnd2.VerticalAlignment = Element.ALIGN_LEFT;
            countryHeaderCollumnd2.AddElement(new Paragraph("COUNTRY", normalDoc));

            PdfPCell numberHeaderCollumnd2 = new PdfPCell();
            numberHeaderCollumnd2.VerticalAlignment = Element.ALIGN_LEFT;
            numberHeaderCollumnd2.AddElement(new Paragraph("NUMBER", normalDoc));

            PdfPCell dateHeaderCollumnd2 = new PdfPCell();
            dateHeaderCollumnd2.VerticalAlignment = Element.ALIGN_LEFT;
            dateHeaderCollumnd2.AddElement(new Paragraph("DATE", normalDoc));

            priorityOutterCollumnd2.AddCell(priorityHeaderCollumnd2);
            priorityOutterCollumnd2.AddCell(countryHeaderCollumnd2);
            priorityOutterCollumnd2.AddCell(numberHeaderCollumnd2);
            priorityOutterCollumnd2.AddCell(dateHeaderCollumnd2);

            float[] widthspriorityOutterCollumnd2 = new float[] { 25f, 20f, 25f, 20f };
            priorityOutterCollumnd2.SetWidths(widthspriorityOutterCollumnd2);
            doc.Add(priorityOutterCollumnd2);

            if (ds1Object.priority != null)
            {
                if (ds1Object.priority.Length > 0)
                {
                    for (int i = 0; i < ds1Object.priority.Length; i++)
                    {
                        PdfPTable priorityContentOutterCollumn = new PdfPTable(4);
                        priorityContentOutterCollumn.DefaultCell.Border = Rectangle.NO_BORDER;
                        priorityContentOutterCollumn.WidthPercentage = 90;
                        priorityContentOutterCollumn.HorizontalAlignment = Element.ALIGN_LEFT;

                        PdfPCell priorityHeaderCollumnblank = new PdfPCell();
                        priorityHeaderCollumnblank.VerticalAlignment = Element.ALIGN_LEFT;
                        priorityHeaderCollumnblank.AddElement(new Paragraph(" ", normalDoc));
                        priorityHeaderCollumnblank.Border = Rectangle.NO_BORDER;

                        PdfPCell countryHeaderCollumnCont = new PdfPCell();
                        countryHeaderCollumnCont.VerticalAlignment = Element.ALIGN_LEFT;
                        countryHeaderCollumnCont.AddElement(new Paragraph(ds1Object.priority[i].priorityCountry, normalDoc));

                        PdfPCell numberHeaderCollumnCont = new PdfPCell();
                        numberHeaderCollumnCont.VerticalAlignment = Element.ALIGN_LEFT;
                        numberHeaderCollumnCont.AddElement(new Paragraph(ds1Object.priority[i].priorityNo, normalDoc));

                        PdfPCell dateHeaderCollumnCont = new PdfPCell();
                        dateHeaderCollumnCont.VerticalAlignment = Element.ALIGN_LEFT;
                        dateHeaderCollumnCont.AddElement(new Paragraph(cm.CustomizeDate(ds1Object.priority[i].priorityDate), normalDoc));

                        priorityContentOutterCollumn.AddCell(priorityHeaderCollumnblank);
                        priorityContentOutterCollumn.AddCell(countryHeaderCollumnCont);
                        priorityContentOutterCollumn.AddCell(numberHeaderCollumnCont);
                        priorityContentOutterCollumn.AddCell(dateHeaderCollumnCont);

                        float[] widthspriorityContentOutterCollumn = new float[] { 25f, 20f, 25f, 20f };
                        priorityContentOutterCollumn.SetWidths(widthspriorityContentOutterCollumn);
                        doc.Add(priorityContentOutterCollumn);
                    }
                }
                else
                {
                    PdfPTable priorityContentOutterCollumn1 = new PdfPTable(4);
                    priorityContentOutterCollumn1.DefaultCell.Border = Rectangle.NO_BORDER;
                    priorityContentOutterCollumn1.WidthPercentage = 90;
                    priorityContentOutterCollumn1.HorizontalAlignment = Element.ALIGN_LEFT;

                    PdfPCell priorityHeaderCollumnblank1 = new PdfPCell();
                    priorityHeaderCollumnblank1.VerticalAlignment = Element.ALIGN_LEFT;
                    priorityHeaderCollumnblank1.AddElement(new Paragraph(" ", normalDoc));
                    priorityHeaderCollumnblank1.Border = Rectangle.NO_BORDER;

                    PdfPCell countryHeaderCollumnCont1 = new PdfPCell();
                    countryHeaderCollumnCont1.VerticalAlignment = Element.ALIGN_LEFT;
                    countryHeaderCollumnCont1.AddElement(new Paragraph(" ", normalDoc));

                    PdfPCell numberHeaderCollumnCont1 = new PdfPCell();
                    numberHeaderCollumnCont1.VerticalAlignment = Element.ALIGN_LEFT;
                    numberHeaderCollumnCont1.AddElement(new Paragraph(" ", normalDoc));

                    PdfPCell dateHeaderCollumnCont1 = new PdfPCell();
                    dateHeaderCollumnCont1.VerticalAlignment = Element.ALIGN_LEFT;
                    dateHeaderCollumnCont1.AddElement(new Paragraph(" ", normalDoc));

                    priorityContentOutterCollumn1.AddCell(priorityHeaderCollumnblank1);
                    priorityContentOutterCollumn1.AddCell(countryHeaderCollumnCont1);
                    priorityContentOutterCollumn1.AddCell(numberHeaderCollumnCont1);
                    priorityContentOutterCollumn1.AddCell(dateHeaderCollumnCont1);

                    float[] widthsPriorityContentTable1 = new float[] { 25f, 20f, 25f, 20f };
                    priorityContentOutterCollumn1.SetWidths(widthsPriorityContentTable1);
                    doc.Add(priorityContentOutterCollumn1);
                }
            }
            else
            {
                PdfPTable priorityContentOutterCollumnd2 = new PdfPTable(4);
                priorityContentOutterCollumnd2.DefaultCell.Border = Rectangle.NO_BORDER;
                priorityContentOutterCollumnd2.WidthPercentage = 90;
                priorityContentOutterCollumnd2.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell priorityHeaderCollumnblankd2 = new PdfPCell();
                priorityHeaderCollumnblankd2.VerticalAlignment = Element.ALIGN_LEFT;
                priorityHeaderCollumnblankd2.AddElement(new Paragraph(" ", normalDoc));
                priorityHeaderCollumnblankd2.Border = Rectangle.NO_BORDER;

                PdfPCell countryHeaderCollumnContd2 = new PdfPCell();
                countryHeaderCollumnContd2.VerticalAlignment = Element.ALIGN_LEFT;
                countryHeaderCollumnContd2.AddElement(new Paragraph(" ", normalDoc));

                PdfPCell numberHeaderCollumnContd2 = new PdfPCell();
                numberHeaderCollumnContd2.VerticalAlignment = Element.ALIGN_LEFT;
                numberHeaderCollumnContd2.AddElement(new Paragraph(" ", normalDoc));

                PdfPCell dateHeaderCollumnContd2 = new PdfPCell();
                dateHeaderCollumnContd2.VerticalAlignment = Element.ALIGN_LEFT;
                dateHeaderCollumnContd2.AddElement(new Paragraph(" ", normalDoc));

                priorityContentOutterCollumnd2.AddCell(priorityHeaderCollumnblankd2);
                priorityContentOutterCollumnd2.AddCell(countryHeaderCollumnContd2);
                priorityContentOutterCollumnd2.AddCell(numberHeaderCollumnContd2);
                priorityContentOutterCollumnd2.AddCell(dateHeaderCollumnContd2);

                float[] widthsPriorityContentTabled2 = new float[] { 25f, 20f, 25f, 20f };
                priorityContentOutterCollumnd2.SetWidths(widthsPriorityContentTabled2);
                doc.Add(priorityContentOutterCollumnd2);
            }
            #endregion

            doc.Add(new Paragraph(" ", normalDoc));

            #region Articles
            // Articles are printed exactly as on D1: a plain caption, a 3-point spacer, then one
            // bordered cell 90% wide.
            doc.Add(new Paragraph("Articles to which designs is to be applied: ", normalDoc));
            doc.Add(new Paragraph(" ", noMatter));

            PdfPTable articlesContentTableOutterd2 = new PdfPTable(1);
            articlesContentTableOutterd2.DefaultCell.Border = Rectangle.NO_BORDER;
            articlesContentTableOutterd2.WidthPercentage = 90;
            articlesContentTableOutterd2.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell articlesContentOutterCollumnd2 = new PdfPCell();
            articlesContentOutterCollumnd2.VerticalAlignment = Element.ALIGN_LEFT;

            articlesContentOutterCollumnd2.AddElement(new Paragraph(ds1Object.articles, normalDoc));
            articlesContentTableOutterd2.AddCell(articlesContentOutterCollumnd2);
            doc.Add(articlesContentTableOutterd2);
            doc.Add(new Paragraph(" ", normalDoc));
            #endregion

            #region Address for service
            //address for service description
            PdfPTable addrForServiceHeaderTabled2 = new PdfPTable(1);
            // D2's address for service has no stamp box. It is just a caption table and a single
            // 90%-wide content cell filled by cm.AddressToString.
            addrForServiceHeaderTabled2.DefaultCell.Border = Rectangle.NO_BORDER;
            addrForServiceHeaderTabled2.WidthPercentage = 70;
            addrForServiceHeaderTabled2.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell addrForServiceHeaderCollumnd2 = new PdfPCell();
            addrForServiceHeaderCollumnd2.VerticalAlignment = Element.ALIGN_LEFT;
            addrForServiceHeaderCollumnd2.AddElement(new Paragraph("Address for service:", normalDoc));
            addrForServiceHeaderCollumnd2.Border = Rectangle.NO_BORDER;

            addrForServiceHeaderTabled2.AddCell(addrForServiceHeaderCollumnd2);

            float[] widthsAddrForServiceHeaderTabled2 = new float[] { 70f };
            addrForServiceHeaderTabled2.SetWidths(widthsAddrForServiceHeaderTabled2);
            doc.Add(addrForServiceHeaderTabled2);


            //address for service content
            PdfPTable addrForServiceContentTabled2 = new PdfPTable(1);
            addrForServiceContentTabled2.DefaultCell.Border = Rectangle.NO_BORDER;
            addrForServiceContentTabled2.WidthPercentage = 90;
            addrForServiceContentTabled2.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell addrForServiceContentCollumnd2 = new PdfPCell();
            addrForServiceContentCollumnd2.VerticalAlignment = Element.ALIGN_LEFT;
            addrForServiceContentCollumnd2.AddElement(new Phrase(cm.AddressToString(ds1Object.addressForService), normalDoc));

            addrForServiceContentTabled2.AddCell(addrForServiceContentCollumnd2);

            float[] widthsAddrForServiceContentTabled2 = new float[] { 90f };
            addrForServiceContentTabled2.SetWidths(widthsAddrForServiceContentTabled2);
            doc.Add(addrForServiceContentTabled2);
            #endregion


                #endregion


                #region Page 3 - Form D4

                // One D4 page is added per transaction detail. Nothing is printed when
                // d4RequestToRegistrar or its transactionDetails is null, and two transactions
                // give two pages. These pages do not check d4RequestToRegistrarLodged, which
                // governs only the D1 rows.
                if (ds1Object.d4RequestToRegistrar != null)
            {
                if (ds1Object.d4RequestToRegistrar.transactionDetails != null)
                {
                    //Loop till transactions
                    for (int i0 = 0; i0 < ds1Object.d4RequestToRegistrar.transactionDetails.Length; i0++)
                    {
                        // NewPage sits inside the loop, so each transaction starts its own page
                        // with a full header. A transaction whose content runs long continues onto
                        // further pages before the next one starts.
                        doc.NewPage();
                        PdfPTable tableHeaderd4 = new PdfPTable(1);
                        tableHeaderd4.DefaultCell.Border = Rectangle.NO_BORDER;
                        tableHeaderd4.WidthPercentage = 100;
                        tableHeaderd4.HorizontalAlignment = Element.ALIGN_CENTER;

                        PdfPCell headerCollumnd4 = new PdfPCell();
                        headerCollumnd4.VerticalAlignment = Element.ALIGN_CENTER;

                        Paragraph paragraphd4 = new Paragraph("FORM D4", normalDoc);
                        paragraphd4.Alignment = Element.ALIGN_LEFT;
                        headerCollumnd4.AddElement(paragraphd4);

                        paragraphd4 = new Paragraph("REPUBLIC OF SOUTH AFRICA", normalDoc);
                        paragraphd4.Alignment = Element.ALIGN_CENTER;
                        headerCollumnd4.AddElement(paragraphd4);

                        paragraphd4 = new Paragraph("DESIGN ACT,1993", normalDoc);
                        paragraphd4.Alignment = Element.ALIGN_CENTER;
                        headerCollumnd4.AddElement(paragraphd4);

                        // The D4 header adds a bold "(Regulation 24)" line under the title.
                        // Otherwise it follows the D1 header pattern of left-aligned form name and
                        // centred titles.
                        paragraphd4 = new Paragraph("APPLICATION OR REQUEST TO THE REGISTRAR", boldFont);
                        paragraphd4.Alignment = Element.ALIGN_CENTER;
                        headerCollumnd4.AddElement(paragraphd4);

                        paragraphd4 = new Paragraph("(Regulation 24)", boldFont);
                        paragraphd4.Alignment = Element.ALIGN_CENTER;
                        headerCollumnd4.AddElement(paragraphd4);

                        headerCollumnd4.Border = Rectangle.NO_BORDER;
                        headerCollumnd4.HorizontalAlignment = Element.ALIGN_CENTER;
                        tableHeaderd4.AddCell(headerCollumnd4);
                        doc.Add(tableHeaderd4);
                        doc.Add(new Paragraph(" "));

                        // The D4 grid has only the application number and lodgement date pair;
                        // there is no registration date or classification row as on D2.
                        PdfPTable tableOfficialAppD4OutterCollumn = new PdfPTable(3);
                        tableOfficialAppD4OutterCollumn.DefaultCell.Border = Rectangle.NO_BORDER;
                        tableOfficialAppD4OutterCollumn.WidthPercentage = 90;
                        tableOfficialAppD4OutterCollumn.HorizontalAlignment = Element.ALIGN_LEFT;

                        PdfPCell officialAppD4OutterCollumnA = new PdfPCell();
                        officialAppD4OutterCollumnA.VerticalAlignment = Element.ALIGN_LEFT;
                        officialAppD4OutterCollumnA.AddElement(new Paragraph("Official application No.:", normalDoc));

                        PdfPCell officialAppD4OutterCollumnB = new PdfPCell();
                        officialAppD4OutterCollumnB.VerticalAlignment = Element.ALIGN_LEFT;
                        officialAppD4OutterCollumnB.AddElement(new Paragraph(" ", normalDoc));
                        officialAppD4OutterCollumnB.Border = Rectangle.NO_BORDER;

                        PdfPCell officialAppD4OutterCollumnC = new PdfPCell();
                        officialAppD4OutterCollumnC.VerticalAlignment = Element.ALIGN_LEFT;
                        officialAppD4OutterCollumnC.AddElement(new Paragraph("Date of lodgement:", normalDoc));


                        tableOfficialAppD4OutterCollumn.AddCell(officialAppD4OutterCollumnA);
                        tableOfficialAppD4OutterCollumn.AddCell(officialAppD4OutterCollumnB);
                        tableOfficialAppD4OutterCollumn.AddCell(officialAppD4OutterCollumnC);

                        float[] widthsOfficialAppD4Table = new float[] { 30f, 30f, 30f };
                        tableOfficialAppD4OutterCollumn.SetWidths(widthsOfficialAppD4Table);
                        doc.Add(tableOfficialAppD4OutterCollumn);


                        PdfPTable officialInD4OutterCollumn = new PdfPTable(3);
                        officialInD4OutterCollumn.DefaultCell.Border = Rectangle.NO_BORDER;
                        officialInD4OutterCollumn.WidthPercentage = 90;
                        officialInD4OutterCollumn.HorizontalAlignment = Element.ALIGN_LEFT;

                        PdfPCell officialInD4OutterCollumnA = new PdfPCell();
                        officialInD4OutterCollumnA.VerticalAlignment = Element.ALIGN_LEFT;
                        officialInD4OutterCollumnA.AddElement(new Paragraph("NONE", font15Bold));

                        PdfPCell officialInD4OutterCollumnB = new PdfPCell();
                        officialInD4OutterCollumnB.VerticalAlignment = Element.ALIGN_LEFT;
                        officialInD4OutterCollumnB.AddElement(new Paragraph(" ", normalDoc));
                        officialInD4OutterCollumnB.Border = Rectangle.NO_BORDER;

                        PdfPCell officialInD4OutterCollumnC = new PdfPCell();
                        officialInD4OutterCollumnC.VerticalAlignment = Element.ALIGN_LEFT;
                        officialInD4OutterCollumnC.AddElement(new Paragraph(" ", normalDoc));


                        officialInD4OutterCollumn.AddCell(officialInD4OutterCollumnA);
                        officialInD4OutterCollumn.AddCell(officialInD4OutterCollumnB);
                        officialInD4OutterCollumn.AddCell(officialInD4OutterCollumnC);

                        float[] widthsInD4Table = new float[] { 30f, 30f, 30f };
                        officialInD4OutterCollumn.SetWidths(widthsInD4Table);
                        doc.Add(officialInD4OutterCollumn);

                        doc.Add(new Paragraph(" "));

                        PdfPTable applicantsContentD4 = new PdfPTable(1);
                        applicantsContentD4.DefaultCell.Border = Rectangle.NO_BORDER;
                        applicantsContentD4.WidthPercentage = 35;
                        applicantsContentD4.HorizontalAlignment = Element.ALIGN_LEFT;

                        PdfPCell applicantsOutterContentD4 = new PdfPCell();
                        applicantsOutterContentD4.VerticalAlignment = Element.ALIGN_LEFT;
                        applicantsOutterContentD4.AddElement(new Paragraph("Full name(s) of applicant(s):", normalDoc));
                        applicantsContentD4.AddCell(applicantsOutterContentD4);
                        doc.Add(applicantsContentD4);

                        PdfPTable applicableContentOutterD4 = new PdfPTable(1);
                        applicableContentOutterD4.DefaultCell.Border = Rectangle.NO_BORDER;
                        applicableContentOutterD4.WidthPercentage = 90;
                        applicableContentOutterD4.HorizontalAlignment = Element.ALIGN_LEFT;

                        PdfPCell applicableContentCollumnD4 = new PdfPCell();
                        applicableContentCollumnD4.VerticalAlignment = Element.ALIGN_LEFT;

                        // The full applicant list is rebuilt for every transaction page, so each
                        // D4 page stands alone when printed separately.
                        for (int i = 0; i < ds1Object.applicant.Length; i++)
                        {
                            applicableContentCollumnD4.AddElement(new Phrase(cm.ApplicantToString(ds1Object.applicant[i]), normalDoc));
                        }


                        applicableContentOutterD4.AddCell(applicableContentCollumnD4);
                        doc.Add(applicableContentOutterD4);



                        doc.Add(new Paragraph(" "));

                        doc.Add(new Paragraph("In terms of the following sections and/or regulations:  ", normalDoc));

                        // The section and regulation values are appended to the fixed "a)" and
                        // "b)" prefixes exactly as stored, with no formatting.
                        doc.Add(new Paragraph("a) section(s) " + ds1Object.d4RequestToRegistrar.transactionDetails[i0].section, normalDoc));

                        doc.Add(new Paragraph("b) regulation(s) " + ds1Object.d4RequestToRegistrar.transactionDetails[i0].regulation, normalDoc));

                        doc.Add(new Paragraph(" ", noMatter));
                        doc.Add(new Paragraph("The applicant hereby requests the following: ", normalDoc));
                        doc.Add(new Paragraph(" ", noMatter));


                            //request display
                        PdfPTable requestContTable = new PdfPTable(1);
                        requestContTable.DefaultCell.Border = Rectangle.NO_BORDER;
                        requestContTable.WidthPercentage = 90;
                        requestContTable.HorizontalAlignment = Element.ALIGN_LEFT;

                        PdfPCell requestCont = new PdfPCell();
                        requestCont.VerticalAlignment = Element.ALIGN_LEFT;
                        // transDescription goes into one bordered cell. This text is separate from
                        // the description used for the D1 attachment row, which comes from
                        // descriptionForDisplay or GetD4Description.
                        requestCont.AddElement(new Paragraph(ds1Object.d4RequestToRegistrar.transactionDetails[i0].transDescription, normalDoc));
                        requestContTable.AddCell(requestCont);
                        doc.Add(requestContTable);
                        doc.Add(new Paragraph(" ", normalDoc));

                        //display substanciating documents
                        PdfPTable docTable = new PdfPTable(1);
                        docTable.DefaultCell.Border = Rectangle.NO_BORDER;
                        docTable.WidthPercentage = 90;
                        docTable.HorizontalAlignment = Element.ALIGN_LEFT;

                        PdfPCell docCell = new PdfPCell();
                        docCell.VerticalAlignment = Element.ALIGN_LEFT;
                        docCell.AddElement(new Paragraph("Documents, if any, lodged in support of the request:", normalDoc));
                        docTable.AddCell(docCell);
                        doc.Add(docTable);

                        // These checks repeat the guards around the loop. Only the recAttachments
                        // null test on the current transaction is new, and a null list prints just
                        // the caption box.
                        if (ds1Object.d4RequestToRegistrar != null)
                        {
                            if (ds1Object.d4RequestToRegistrar.transactionDetails != null)
                            {
                                if (ds1Object.d4RequestToRegistrar.transactionDetails[i0].recAttachments != null)
                                {
                                    for (int i = 0; i < ds1Object.d4RequestToRegistrar.transactionDetails[i0].recAttachments.Length; i++)
                                    {
                                        // Each supporting document is a two-column row with widths
                                        // 5 and 85. Rows are numbered from 1 for every
                                        // transaction, separately from the D1 attachment
                                        // numbering; with three documents the rows read "1.", "2."
                                        // and "3.". Only fileDescription is printed.
                                        PdfPTable docTablecont = new PdfPTable(2);
                                        docTablecont.DefaultCell.Border = Rectangle.NO_BORDER;
                                        docTablecont.WidthPercentage = 90;
                                        docTablecont.HorizontalAlignment = Element.ALIGN_LEFT;

                                        PdfPCell docCellcontA = new PdfPCell();
                                        docCellcontA.VerticalAlignment = Element.ALIGN_LEFT;
                                        docCellcontA.AddElement(new Paragraph((i + 1).ToString() + ".", normalDoc));

                                        PdfPCell docCellcontB = new PdfPCell();
                                        docCellcontB.VerticalAlignment = Element.ALIGN_LEFT;
                                        docCellcontB.AddElement(new Paragraph(ds1Object.d4RequestToRegistrar.transactionDetails[i0].recAttachments[i].fileDescription, normalDoc));

                                        docTablecont.AddCell(docCellcontA);
                                        docTablecont.AddCell(docCellcontB);

                                        float[] widthsRequestTable = new float[] { 5f, 85f };
                                        docTablecont.SetWidths(widthsRequestTable);
                                        doc.Add(docTablecont);
                                    }
                                }
                            }
                        }

                        doc.Add(new Paragraph(" ", normalDoc));
                        // The date and signature are left for manual completion, as on D1. The
                        // caption here reads "Signature of Applicant" in the singular.
                        doc.Add(new Paragraph("Date: ", normalDoc));
                        doc.Add(new Paragraph(" ", normalDoc));
                        doc.Add(new Paragraph(" ", normalDoc));
                        doc.Add(new Chunk("__________________________"));
                        doc.Add(new Paragraph("            Signature of Applicant", normalDoc));
                        doc.Add(new Paragraph(" ", normalDoc));

                        //address for service description
                        PdfPTable addrForServiceHeaderD4 = new PdfPTable(1);
                        addrForServiceHeaderD4.DefaultCell.Border = Rectangle.NO_BORDER;
                        addrForServiceHeaderD4.WidthPercentage = 70;
                        addrForServiceHeaderD4.HorizontalAlignment = Element.ALIGN_LEFT;

                        PdfPCell addrForServiceHeaderD4Collumn = new PdfPCell();
                        addrForServiceHeaderD4Collumn.VerticalAlignment = Element.ALIGN_LEFT;
                        addrForServiceHeaderD4Collumn.AddElement(new Paragraph("Address for service:", normalDoc));
                        addrForServiceHeaderD4Collumn.Border = Rectangle.NO_BORDER;

                        addrForServiceHeaderD4.AddCell(addrForServiceHeaderD4Collumn);

                        float[] widthsAddrForServiceHeaderD4 = new float[] { 70f };
                        addrForServiceHeaderD4.SetWidths(widthsAddrForServiceHeaderD4);
                        doc.Add(addrForServiceHeaderD4);


                        //address for service content
                        PdfPTable addrForServiceContentD4 = new PdfPTable(1);
                        addrForServiceContentD4.DefaultCell.Border = Rectangle.NO_BORDER;
                        addrForServiceContentD4.WidthPercentage = 90;
                        addrForServiceContentD4.HorizontalAlignment = Element.ALIGN_LEFT;

                        PdfPCell addrForServiceContentD4Collumn = new PdfPCell();
                        addrForServiceContentD4Collumn.VerticalAlignment = Element.ALIGN_LEFT;
                        addrForServiceContentD4Collumn.AddElement(new Phrase(cm.AddressToString(ds1Object.addressForService), normalDoc));

                        addrForServiceContentD4.AddCell(addrForServiceContentD4Collumn);

                        float[] widthsAddrForServiceContentD4 = new float[] { 90f };
                        addrForServiceContentD4.SetWidths(widthsAddrForServiceContentD4);
                        doc.Add(addrForServiceContentD4);

                        doc.Add(new Paragraph(" ", normalDoc));
                        doc.Add(new Paragraph("FOR OFFICIAL USE ONLY", normalDoc));

                        //address for service footer
                        PdfPTable addrForServiceFooterD4 = new PdfPTable(3);
                        // The official-use footer mirrors the D1 stamp layout with widths 65, 5,
                        // 20. Its left cell is borderless and carries the allowed or refused
                        // wording instead of the address.
                        addrForServiceFooterD4.DefaultCell.Border = Rectangle.NO_BORDER;
                        addrForServiceFooterD4.WidthPercentage = 90;
                        addrForServiceFooterD4.HorizontalAlignment = Element.ALIGN_LEFT;

                        PdfPCell addrForServiceFooterD4Collumn = new PdfPCell();
                        addrForServiceFooterD4Collumn.VerticalAlignment = Element.ALIGN_LEFT;
                        addrForServiceFooterD4Collumn.AddElement(new Phrase("The above application or request is hereby allowed/refused.", normalDoc));
                        addrForServiceFooterD4Collumn.AddElement(new Paragraph(" ", normalDoc));
                        addrForServiceFooterD4Collumn.AddElement(new Phrase("Reasons for refusal of conditions of allowance, if any:", normalDoc));
                        addrForServiceFooterD4Collumn.Border = Rectangle.NO_BORDER;

                        PdfPCell addrForServiceFooterD4CollumnA = new PdfPCell();
                        addrForServiceFooterD4CollumnA.VerticalAlignment = Element.ALIGN_LEFT;
                        addrForServiceFooterD4CollumnA.AddElement(new Paragraph(" ", normalDoc));
                        addrForServiceFooterD4CollumnA.Border = Rectangle.NO_BORDER;

                        PdfPCell addrForServiceFooterD4CollumnB = new PdfPCell();
                        addrForServiceFooterD4CollumnB.VerticalAlignment = Element.ALIGN_LEFT;

                        Paragraph para3 = new Paragraph("Official date stamp", normalDoc);
                        para3.Alignment = Element.ALIGN_CENTER;
                        addrForServiceFooterD4CollumnB.AddElement(para3);
                        addrForServiceFooterD4CollumnB.AddElement(new Paragraph(" ", normalDoc));
                        addrForServiceFooterD4CollumnB.AddElement(new Paragraph(" ", normalDoc));

                        Paragraph para3a = new Paragraph("___________________", normalDoc);
                        para3a.Alignment = Element.ALIGN_CENTER;
                        addrForServiceFooterD4CollumnB.AddElement(para3a);

                        Paragraph para4 = new Paragraph("Registrar of Designs", normalDoc);
                        para4.Alignment = Element.ALIGN_CENTER;
                        addrForServiceFooterD4CollumnB.AddElement(para4);


                        addrForServiceFooterD4.AddCell(addrForServiceFooterD4Collumn);
                        addrForServiceFooterD4.AddCell(addrForServiceFooterD4CollumnA);
                        addrForServiceFooterD4.AddCell(addrForServiceFooterD4CollumnB);

                        float[] widthsAddrForServiceContentFooterD4 = new float[] { 65f, 5f, 20f };
                        addrForServiceFooterD4.SetWidths(widthsAddrForServiceContentFooterD4);
                        doc.Add(addrForServiceFooterD4);

                        doc.Add(new Paragraph(" ", normalDoc));
                    }
                }
            }
            #endregion


            #region Page 4 - Form D6

            // Form D6 always starts on a new page, whatever d6DefinitiveLodged says, so every
            // generated document contains a D6 page.
            doc.NewPage();
            #region Form D6 Header

            PdfPTable tableHeaderd6 = new PdfPTable(1);
            tableHeaderd6.DefaultCell.Border = Rectangle.NO_BORDER;
            tableHeaderd6.WidthPercentage = 100;
            tableHeaderd6.HorizontalAlignment = Element.ALIGN_CENTER;

            PdfPCell headerCollumnd6 = new PdfPCell();
            headerCollumnd6.VerticalAlignment = Element.ALIGN_CENTER;

            Paragraph paragraphd6 = new Paragraph("FORM D6", normalDoc);
            paragraphd6.Alignment = Element.ALIGN_LEFT;
            headerCollumnd6.AddElement(paragraphd6);

            paragraphd6 = new Paragraph("REPUBLIC OF SOUTH AFRICA", normalDoc);
            paragraphd6.Alignment = Element.ALIGN_CENTER;
            headerCollumnd6.AddElement(paragraphd6);

            paragraphd6 = new Paragraph("DESIGN ACT,1993", normalDoc);
            paragraphd6.Alignment = Element.ALIGN_CENTER;
            headerCollumnd6.AddElement(paragraphd6);

            // The D6 header adds a "(Regulation 15)" line below the bold title.
            paragraphd6 = new Paragraph("DEFINITIVE STATEMENT AND EXPLANATORY STATEMENT", boldFont);
            paragraphd6.Alignment = Element.ALIGN_CENTER;
            headerCollumnd6.AddElement(paragraphd6);

            paragraphd6 = new Paragraph("(Regulation 15)", boldFont);
            paragraphd6.Alignment = Element.ALIGN_CENTER;
            headerCollumnd6.AddElement(paragraphd6);

            headerCollumnd6.Border = Rectangle.NO_BORDER;
            headerCollumnd6.HorizontalAlignment = Element.ALIGN_CENTER;
            tableHeaderd6.AddCell(headerCollumnd6);
            doc.Add(tableHeaderd6);
            doc.Add(new Paragraph(" "));

            // The D6 grid has the same single pair of rows as D4: the application number with
            // "NONE" and a blank lodgement date.
            PdfPTable tableOfficialAppD6OutterCollumn = new PdfPTable(3);
            tableOfficialAppD6OutterCollumn.DefaultCell.Border = Rectangle.NO_BORDER;
            tableOfficialAppD6OutterCollumn.WidthPercentage = 90;
            tableOfficialAppD6OutterCollumn.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell officialAppD6OutterCollumnA = new PdfPCell();
            officialAppD6OutterCollumnA.VerticalAlignment = Element.ALIGN_LEFT;
            officialAppD6OutterCollumnA.AddElement(new Paragraph("Official application No.:", normalDoc));

            PdfPCell officialAppD6OutterCollumnB = new PdfPCell();
            officialAppD6OutterCollumnB.VerticalAlignment = Element.ALIGN_LEFT;
            officialAppD6OutterCollumnB.AddElement(new Paragraph(" ", normalDoc));
            officialAppD6OutterCollumnB.Border = Rectangle.NO_BORDER;

            PdfPCell officialAppD6OutterCollumnC = new PdfPCell();
            officialAppD6OutterCollumnC.VerticalAlignment = Element.ALIGN_LEFT;
            officialAppD6OutterCollumnC.AddElement(new Paragraph("Date of lodgement:", normalDoc));


            tableOfficialAppD6OutterCollumn.AddCell(officialAppD6OutterCollumnA);
            tableOfficialAppD6OutterCollumn.AddCell(officialAppD6OutterCollumnB);
            tableOfficialAppD6OutterCollumn.AddCell(officialAppD6OutterCollumnC);

            float[] widthsOfficialAppD6Table = new float[] { 30f, 30f, 30f };
            tableOfficialAppD6OutterCollumn.SetWidths(widthsOfficialAppD6Table);
            doc.Add(tableOfficialAppD6OutterCollumn);


            PdfPTable officialInD6OutterCollumn = new PdfPTable(3);
            officialInD6OutterCollumn.DefaultCell.Border = Rectangle.NO_BORDER;
            officialInD6OutterCollumn.WidthPercentage = 90;
            officialInD6OutterCollumn.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell officialInD6OutterCollumnA = new PdfPCell();
            officialInD6OutterCollumnA.VerticalAlignment = Element.ALIGN_LEFT;
            officialInD6OutterCollumnA.AddElement(new Paragraph("NONE", font15Bold));

            PdfPCell officialInD6OutterCollumnB = new PdfPCell();
            officialInD6OutterCollumnB.VerticalAlignment = Element.ALIGN_LEFT;
            officialInD6OutterCollumnB.AddElement(new Paragraph(" ", normalDoc));
            officialInD6OutterCollumnB.Border = Rectangle.NO_BORDER;

            PdfPCell officialInD6OutterCollumnC = new PdfPCell();
            officialInD6OutterCollumnC.VerticalAlignment = Element.ALIGN_LEFT;
            officialInD6OutterCollumnC.AddElement(new Paragraph(" ", normalDoc));


            officialInD6OutterCollumn.AddCell(officialInD6OutterCollumnA);
            officialInD6OutterCollumn.AddCell(officialInD6OutterCollumnB);
            officialInD6OutterCollumn.AddCell(officialInD6OutterCollumnC);

            float[] widthsInD6Table = new float[] { 30f, 30f, 30f };
            officialInD6OutterCollumn.SetWidths(widthsInD6Table);
            doc.Add(officialInD6OutterCollumn);

            doc.Add(new Paragraph(" "));

            #endregion

            #region Applicant Content
            PdfPTable applicantContentTableOutterd6 = new PdfPTable(1);
            applicantContentTableOutterd6.DefaultCell.Border = Rectangle.NO_BORDER;
            applicantContentTableOutterd6.WidthPercentage = 35;
            applicantContentTableOutterd6.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell applicantContentOutterCollumnd6 = new PdfPCell();
            applicantContentOutterCollumnd6.VerticalAlignment = Element.ALIGN_LEFT;
            applicantContentOutterCollumnd6.AddElement(new Paragraph("Full name(s) of applicant(s):", normalDoc));


            applicantContentTableOutterd6.AddCell(applicantContentOutterCollumnd6);
            doc.Add(applicantContentTableOutterd6);

            PdfPTable applicableContentOutterd6 = new PdfPTable(1);
            applicableContentOutterd6.DefaultCell.Border = Rectangle.NO_BORDER;
            applicableContentOutterd6.WidthPercentage = 90;
            applicableContentOutterd6.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell applicableContentCollumnd6 = new PdfPCell();
            applicableContentCollumnd6.VerticalAlignment = Element.ALIGN_LEFT;

            // The applicants are listed again from the same array with cm.ApplicantToString, under
            // a 35%-wide "Full name(s)" caption.
            for (int i = 0; i < ds1Object.applicant.Length; i++)
            {
                applicableContentCollumnd6.AddElement(new Phrase(cm.ApplicantToString(ds1Object.applicant[i]), normalDoc));
            }


                

            applicableContentOutterd6.AddCell(applicableContentCollumnd6);
            doc.Add(applicableContentOutterd6);

            #endregion

            doc.Add(new Paragraph(" "));

            // On D6, classification is printed as a plain line rather than inside an official grid
            // as on D2.
            doc.Add(new Paragraph("Classification:  " + ds1Object.internationalClassificationNumber, normalDoc));
            doc.Add(new Paragraph(" ", normalDoc));

            #region Articles
            doc.Add(new Paragraph("Articles to which designs is to be applied: ", normalDoc));
            doc.Add(new Paragraph(" ", noMatter));

            PdfPTable articlesContentTableOutterd6 = new PdfPTable(1);
            articlesContentTableOutterd6.DefaultCell.Border = Rectangle.NO_BORDER;
            articlesContentTableOutterd6.WidthPercentage = 90;
            articlesContentTableOutterd6.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell articlesContentOutterCollumnd6 = new PdfPCell();
            articlesContentOutterCollumnd6.VerticalAlignment = Element.ALIGN_LEFT;

            articlesContentOutterCollumnd6.AddElement(new Paragraph(ds1Object.articles, normalDoc));
            articlesContentTableOutterd6.AddCell(articlesContentOutterCollumnd6);
            doc.Add(articlesContentTableOutterd6);

            #endregion

            doc.Add(new Paragraph(" ", normalDoc));
            // The release date appears between the articles and the type of design, formatted by
            // cm.CustomizeDate.
            doc.Add(new Paragraph("Release date (if applicable): " + cm.CustomizeDate(ds1Object.releaseDate), normalDoc));
            doc.Add(new Paragraph(" ", normalDoc));

            #region Type of Design
            PdfPTable designOutterTabled6Table = new PdfPTable(5);
            designOutterTabled6Table.DefaultCell.Border = Rectangle.NO_BORDER;
            designOutterTabled6Table.WidthPercentage = 70;
            designOutterTabled6Table.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell typeContentCollumnd6a = new PdfPCell();
            typeContentCollumnd6a.VerticalAlignment = Element.ALIGN_LEFT;
            typeContentCollumnd6a.AddElement(new Paragraph("Type of design", normalDoc));
            typeContentCollumnd6a.Border = Rectangle.NO_BORDER;

            PdfPCell checkCollumnd6a = new PdfPCell();
            checkCollumnd6a.VerticalAlignment = Element.ALIGN_LEFT;
            // The same lowercased designType comparison decides the tick boxes here, for the
            // fourth time in the document.
            if (ds1Object.designType.ToLower() == "part a")
            {
                checkCollumnd6a.AddElement(new Paragraph(" X", normalDoc));
            }

            PdfPCell typeIdentifierd6a = new PdfPCell();
            typeIdentifierd6a.VerticalAlignment = Element.ALIGN_LEFT;
            typeIdentifierd6a.AddElement(new Paragraph("Part A", normalDoc));
            typeIdentifierd6a.Border = Rectangle.NO_BORDER;

            PdfPCell checkCollumnd6a1 = new PdfPCell();
            checkCollumnd6a1.VerticalAlignment = Element.ALIGN_LEFT;
            if (ds1Object.designType.ToLower() == "part f")
            {
                checkCollumnd6a1.AddElement(new Paragraph(" X", normalDoc));
            }

            PdfPCell typeIdentifierd6a1 = new PdfPCell();
            typeIdentifierd6a1.VerticalAlignment = Element.ALIGN_LEFT;
            typeIdentifierd6a1.AddElement(new Paragraph("Part F", normalDoc));
            typeIdentifierd6a1.Border = Rectangle.NO_BORDER;


            designOutterTabled6Table.AddCell(typeContentCollumnd6a);
            designOutterTabled6Table.AddCell(checkCollumnd6a);
            designOutterTabled6Table.AddCell(typeIdentifierd6a);
            designOutterTabled6Table.AddCell(checkCollumnd6a1);
            designOutterTabled6Table.AddCell(typeIdentifierd6a1);

            float[] widthsTabled6Table = new float[] { 8f, 1f, 8f, 1f, 8f };
            designOutterTabled6Table.SetWidths(widthsTabled6Table);

            doc.Add(designOutterTabled6Table);
            doc.Add(new Paragraph(" ", normalDoc));
            #endregion

            #region Definitive Statement
            //Definitive Statement Header
            PdfPTable addrForServiceHeaderTabled6 = new PdfPTable(1);
            // The "Definitive statement:" caption is a borderless one-column table at 70% width
            // rather than a plain paragraph. The boxed statement text follows in a separate 90%
            // table.
            addrForServiceHeaderTabled6.DefaultCell.Border = Rectangle.NO_BORDER;
            addrForServiceHeaderTabled6.WidthPercentage = 70;
            addrForServiceHeaderTabled6.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell addrForServiceHeaderCollumnd6 = new PdfPCell();
            addrForServiceHeaderCollumnd6.VerticalAlignment = Element.ALIGN_LEFT;
            addrForServiceHeaderCollumnd6.AddElement(new Paragraph("Definitive statement:", normalDoc));
            addrForServiceHeaderCollumnd6.Border = Rectangle.NO_BORDER;

            addrForServiceHeaderTabled6.AddCell(addrForServiceHeaderCollumnd6);

            float[] widthsAddrForServiceHeaderTabled6 = new float[] { 70f };
            addrForServiceHeaderTabled6.SetWidths(widthsAddrForServiceHeaderTabled6);
            doc.Add(addrForServiceHeaderTabled6);


            //Definitive Statement Content
            PdfPTable addrForServiceContentTableOutterd6 = new PdfPTable(1);
            addrForServiceContentTableOutterd6.DefaultCell.Border = Rectangle.NO_BORDER;
            addrForServiceContentTableOutterd6.WidthPercentage = 90;
            addrForServiceContentTableOutterd6.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell addrForServiceContentCollumnd6 = new PdfPCell();
            addrForServiceContentCollumnd6.VerticalAlignment = Element.ALIGN_LEFT;
            // The definitive statement is printed in the 7-point font in one bordered cell. The
            // cell grows with the text, and iText continues it onto the next page if needed.
            addrForServiceContentCollumnd6.AddElement(new Paragraph(ds1Object.d6DefinitiveStatement.definitiveStatement, basicContent));

            addrForServiceContentTableOutterd6.AddCell(addrForServiceContentCollumnd6);

            float[] widthsAddrForServiceContentTableOutterd6 = new float[] { 90f };
            addrForServiceContentTableOutterd6.SetWidths(widthsAddrForServiceContentTableOutterd6);
            doc.Add(addrForServiceContentTableOutterd6);

            #endregion

            doc.Add(new Paragraph(" ", normalDoc));

            #region Explanatory Statement
            //Explanatory Statement Header
            doc.Add(new Paragraph("Explanatory statement:", normalDoc));
            doc.Add(new Paragraph(" ", noMatter));

            //Explanatory Statement Content
            PdfPTable addrForServiceContentTableOutterd6a = new PdfPTable(1);
            addrForServiceContentTableOutterd6a.DefaultCell.Border = Rectangle.NO_BORDER;
            addrForServiceContentTableOutterd6a.WidthPercentage = 90;
            addrForServiceContentTableOutterd6a.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell addrForServiceContentCollumnd6a = new PdfPCell();
            addrForServiceContentCollumnd6a.VerticalAlignment = Element.ALIGN_LEFT;
            // The explanatory statement table has no SetWidths call. With a single column that
            // makes no difference: the cell spans the full 90% width.
            addrForServiceContentCollumnd6a.AddElement(new Paragraph(ds1Object.d6DefinitiveStatement.explanatoryStatement, basicContent));

            addrForServiceContentTableOutterd6a.AddCell(addrForServiceContentCollumnd6a);

            doc.Add(addrForServiceContentTableOutterd6a);
            doc.Add(new Paragraph(" ", normalDoc));

            #endregion
            #endregion //End of Form D6


            // The drawings page is added only when a definitive statement with at least one
            // drawing exists. Otherwise D6 is followed directly by D8, or by the end of the
            // document.
            if (ds1Object.d6DefinitiveStatement != null)
            {
                if (ds1Object.d6DefinitiveStatement.drawings != null && ds1Object.d6DefinitiveStatement.drawings.Length > 0)
                {
                    doc.NewPage();
                    // The "DRAWINGS" heading sits in a one-column borderless table 90% wide, so it
                    // can be centred in the 9-point bold font.
                    PdfPTable drawingHeaderTabled6 = new PdfPTable(1);
                    drawingHeaderTabled6.DefaultCell.Border = Rectangle.NO_BORDER;
                    drawingHeaderTabled6.WidthPercentage = 90;
                    drawingHeaderTabled6.DefaultCell.Border = Rectangle.NO_BORDER;

                    drawingHeaderTabled6.HorizontalAlignment = Element.ALIGN_CENTER;

                    PdfPCell headerCollumnd6a = new PdfPCell();
                    headerCollumnd6a.VerticalAlignment = Element.ALIGN_CENTER;
                    headerCollumnd6a.Border = Rectangle.NO_BORDER;


                    Paragraph paragraphd6a = new Paragraph("DRAWINGS", boldTableHeader);
                    paragraphd6a.Alignment = Element.ALIGN_CENTER;
                    headerCollumnd6a.AddElement(paragraphd6a);


                    drawingHeaderTabled6.AddCell(headerCollumnd6a);
                    doc.Add(drawingHeaderTabled6);
                    doc.Add(new Paragraph(" ", basicContent));

                    // add drawings area
                    #region Drawings
                    for (int i = 0; i <= ds1Object.d6DefinitiveStatement.drawings.Length - 1; i += 2)
                    {
                        // Drawings are laid out two per row: i steps by 2, the left cell takes
                        // drawings[i] and the right cell takes drawings[i + 1]. With five drawings
                        // the rows hold 0 and 1, then 2 and 3, then 4 beside an empty right cell.
                        // The column widths 44, 2, 44 leave a narrow gap in the middle.
                        PdfPTable drawingContent = new PdfPTable(3);
                        drawingContent.DefaultCell.Border = Rectangle.NO_BORDER;
                        drawingContent.WidthPercentage = 90;
                        drawingContent.HorizontalAlignment = Element.ALIGN_LEFT;

                        PdfPCell cell = new PdfPCell();
                        // The left cell keeps its default border only when it holds an image. The
                        // blank cases below remove the border, so a missing drawing leaves no
                        // empty frame.
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        //Add the drawing or place holder as the case may be

                        if (ds1Object.d6DefinitiveStatement.drawings[i] != null)
                        {
                            // A non-empty imageURL is loaded with Image.GetInstance. A path or URL
                            // that cannot be read throws, which ends the whole generation in the
                            // catch block. An empty URL and a null entry both give a borderless
                            // blank cell.
                            if (ds1Object.d6DefinitiveStatement.drawings[i].imageURL != "")
                            {
                                // Wrapping the image in a nested one-column table lets it be
                                // centred inside the outer cell, with the caption paragraph
                                // stacked beneath it.
                                PdfPTable nested = new PdfPTable(1);
                                nested.DefaultCell.Border = Rectangle.NO_BORDER;
                                nested.HorizontalAlignment = Element.ALIGN_CENTER;

                                iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(ds1Object.d6DefinitiveStatement.drawings[i].imageURL);
                                image.Border = Rectangle.NO_BORDER;

                                // imageWidth and imageHeight come from the drawing record, not
                                // from the loaded image. They only decide the aspect ratio of the
                                // target size set below.
                                int imgWidth = ds1Object.d6DefinitiveStatement.drawings[i].imageWidth;
                                int imgHeight = ds1Object.d6DefinitiveStatement.drawings[i].imageHeight;
                                float adjImgWidth = 000;
                                float adjImgHeight = 000;

                                //Scale down to a square if possible - keeping a 150x150 square
                                if ((imgWidth > 0) && (imgHeight > 0))
                                {
                                    // The longer side becomes 150 points and the shorter side is
                                    // scaled in proportion. For example, 600 by 400 gives 150 by
                                    // 100, 300 by 900 gives 50 by 150, and a square gives 150 by
                                    // 150. The 150f literal makes the division floating point, so
                                    // 400 by 300 gives 150 by 112.5. Smaller images are enlarged
                                    // the same way, so 50 by 25 becomes 150 by 75.
                                    if (imgWidth > imgHeight)
                                    {
                                        adjImgWidth = 150;
                                        adjImgHeight = ((150f * imgHeight) / imgWidth);
                                    }
                                    else if (imgWidth < imgHeight)
                                    {
                                        adjImgHeight = 150;
                                        adjImgWidth = ((150f * imgWidth) / imgHeight);
                                    }
                                    else
                                    {
                                        adjImgHeight = 150;
                                        adjImgWidth = 150;
                                    }
                                }

                                // When either stored dimension is 0 or negative, both targets stay
                                // at 0 and ScaleAbsolute receives 0 by 0.
                                image.ScaleAbsolute(adjImgWidth, adjImgHeight);

                                // Passing the image to the PdfPCell constructor places it in the
                                // nested cell. That cell's border is removed, so only the outer
                                // cell draws a frame.
                                PdfPCell iCell = new PdfPCell(image);
                                iCell.Border = Rectangle.NO_BORDER;
                                nested.AddCell(iCell);

                                cell.AddElement(nested);

                                // drawingViewDescription is printed centred under the image,
                                // inside the same bordered outer cell.
                                Paragraph paragraph3 = new Paragraph(ds1Object.d6DefinitiveStatement.drawings[i].drawingViewDescription, normalDoc);
                                paragraph3.Alignment = Element.ALIGN_CENTER;
                                cell.AddElement(paragraph3);
                            }
                            else
                            {
                                cell.Border = Rectangle.NO_BORDER;
                                cell.AddElement(new Paragraph(" "));
                            }
                        }
                        else
                        {
                            cell.Border = Rectangle.NO_BORDER;
                            cell.AddElement(new Paragraph(" "));
                        }
                        // The middle column is a borderless spacer that keeps the two drawings
                        // apart.
                        PdfPCell cell1 = new PdfPCell();
                        cell1.Border = Rectangle.NO_BORDER;
                        cell1.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell1.HorizontalAlignment = Element.ALIGN_CENTER;
                        cell1.AddElement(new Paragraph(" "));

                        PdfPCell cell2 = new PdfPCell();
                        cell2.VerticalAlignment = Element.ALIGN_TOP;
                        cell2.HorizontalAlignment = Element.ALIGN_CENTER;
                        // The bound test keeps i + 1 inside the array. On the last pass with an
                        // odd count it fails, and the right cell is blank and borderless. For five
                        // drawings, i = 4 gives 5 > 4.
                        if ((i + 1) <= ds1Object.d6DefinitiveStatement.drawings.Length - 1)
                        {
                            if (ds1Object.d6DefinitiveStatement.drawings[i + 1] != null)
                            {
                                if (ds1Object.d6DefinitiveStatement.drawings[i + 1].imageURL != "")
                                {
                                    PdfPTable nested = new PdfPTable(1);
                                    nested.DefaultCell.Border = Rectangle.NO_BORDER;
                                    nested.HorizontalAlignment = Element.ALIGN_CENTER;

                                    // The right-hand image goes through the same 150-point scaling
                                    // as the left one, using the stored dimensions of drawings[i +
                                    // 1].
                                    iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(ds1Object.d6DefinitiveStatement.drawings[i + 1].imageURL);
                                    image.Border = Rectangle.NO_BORDER;

                                    int imgWidth = ds1Object.d6DefinitiveStatement.drawings[i + 1].imageWidth;
                                    int imgHeight = ds1Object.d6DefinitiveStatement.drawings[i + 1].imageHeight;
                                    float adjImgWidth = 000;
                                    float adjImgHeight = 000;

                                    //Scale down to a square if possible - keeping a 150x150 square
                                    if ((imgWidth > 0) && (imgHeight > 0))
                                    {
                                        if (imgWidth > imgHeight)
                                        {
                                            adjImgWidth = 150;
                                            adjImgHeight = ((150f * imgHeight) / imgWidth);
                                        }
                                        else if (imgWidth < imgHeight)
                                        {
                                            adjImgHeight = 150;
                                            adjImgWidth = ((150f * imgWidth) / imgHeight);
                                        }
                                        else
                                        {
                                            adjImgHeight = 150;
                                            adjImgWidth = 150;
                                        }
                                    }

                                    image.ScaleAbsolute(adjImgWidth, adjImgHeight);

                                    PdfPCell iCell = new PdfPCell(image);
                                    iCell.Border = Rectangle.NO_BORDER;
                                    nested.AddCell(iCell);

                                    cell2.AddElement(nested);

                                    Paragraph paragraph4 = new Paragraph(ds1Object.d6DefinitiveStatement.drawings[i + 1].drawingViewDescription, normalDoc);
                                    paragraph4.Alignment = Element.ALIGN_CENTER;
                                    cell2.AddElement(paragraph4);
                                }
                            }
                            else
                            {
                                cell2.Border = Rectangle.NO_BORDER;
                                cell2.AddElement(new Paragraph(" "));
                            }
                        }
                        else
                        {
                            cell2.Border = Rectangle.NO_BORDER;
                            cell2.AddElement(new Paragraph(" "));
                        }


                        drawingContent.AddCell(cell);
                        drawingContent.AddCell(cell1);
                        drawingContent.AddCell(cell2);
                        float[] widthsdContentTable = new float[] { 44f, 2f, 44f };
                        drawingContent.SetWidths(widthsdContentTable);
                        doc.Add(drawingContent);
                        // A 7-point blank line separates consecutive drawing rows, so the bordered
                        // cells of adjacent rows do not touch.
                        doc.Add(new Paragraph(" ", basicContent));
                    }
                    #endregion

                }
            }


            #region Page 5 - Form D8

            // Everything from here down to the final drawing table belongs to this block, despite
            // the indentation. The whole D8 page, including its priority grid, articles, address,
            // brief statement and drawing row, is printed only when d8Publication is non-null.
            if (ds1Object.d8Publication != null)
                {
                    doc.NewPage();
                    PdfPTable tableHeaderD8 = new PdfPTable(1);
                    tableHeaderD8.DefaultCell.Border = Rectangle.NO_BORDER;
                    tableHeaderD8.WidthPercentage = 100;
                    tableHeaderD8.HorizontalAlignment = Element.ALIGN_CENTER;

                    PdfPCell headerCollumnD8 = new PdfPCell();
                    headerCollumnD8.VerticalAlignment = Element.ALIGN_CENTER;

                    Paragraph paragraphD8 = new Paragraph("FORM D8", normalDoc);
                    paragraphD8.Alignment = Element.ALIGN_LEFT;
                    headerCollumnD8.AddElement(paragraphD8);

                    paragraphD8 = new Paragraph("REPUBLIC OF SOUTH AFRICA", normalDoc);
                    paragraphD8.Alignment = Element.ALIGN_CENTER;
                    headerCollumnD8.AddElement(paragraphD8);

                    paragraphD8 = new Paragraph("DESIGN ACT,1993", normalDoc);
                    paragraphD8.Alignment = Element.ALIGN_CENTER;
                    headerCollumnD8.AddElement(paragraphD8);

                    paragraphD8 = new Paragraph("PUBLICATION PARTICULARS", boldFont);
                    paragraphD8.Alignment = Element.ALIGN_CENTER;
                    headerCollumnD8.AddElement(paragraphD8);

                    // The D8 header ends with the bold line citing section 14 and regulations 30
                    // and 31.
                    paragraphD8 = new Paragraph("(Section 14 - Regulations 30, 31)", boldFont);
                    paragraphD8.Alignment = Element.ALIGN_CENTER;
                    headerCollumnD8.AddElement(paragraphD8);

                    headerCollumnD8.Border = Rectangle.NO_BORDER;
                    headerCollumnD8.HorizontalAlignment = Element.ALIGN_CENTER;
                    tableHeaderD8.AddCell(headerCollumnD8);
                    doc.Add(tableHeaderD8);
                    doc.Add(new Paragraph(" "));

                    // The D8 grid has two pairs of caption and value rows, like D2. The second
                    // pair holds the registration and release dates.
                    PdfPTable tableOfficialAppD8OutterCollumn = new PdfPTable(3);
                    tableOfficialAppD8OutterCollumn.DefaultCell.Border = Rectangle.NO_BORDER;
                    tableOfficialAppD8OutterCollumn.WidthPercentage = 90;
                    tableOfficialAppD8OutterCollumn.HorizontalAlignment = Element.ALIGN_LEFT;

                    PdfPCell officialAppD8OutterCollumnA = new PdfPCell();
                    officialAppD8OutterCollumnA.VerticalAlignment = Element.ALIGN_LEFT;
                    officialAppD8OutterCollumnA.AddElement(new Paragraph("Official application No.:", normalDoc));

                    PdfPCell officialAppD8OutterCollumnB = new PdfPCell();
                    officialAppD8OutterCollumnB.VerticalAlignment = Element.ALIGN_LEFT;
                    officialAppD8OutterCollumnB.AddElement(new Paragraph(" ", normalDoc));
                    officialAppD8OutterCollumnB.Border = Rectangle.NO_BORDER;

                    PdfPCell officialAppD8OutterCollumnC = new PdfPCell();
                    officialAppD8OutterCollumnC.VerticalAlignment = Element.ALIGN_LEFT;
                    officialAppD8OutterCollumnC.AddElement(new Paragraph("Date of lodgement:", normalDoc));


                    tableOfficialAppD8OutterCollumn.AddCell(officialAppD8OutterCollumnA);
                    tableOfficialAppD8OutterCollumn.AddCell(officialAppD8OutterCollumnB);
                    tableOfficialAppD8OutterCollumn.AddCell(officialAppD8OutterCollumnC);

                    float[] widthsOfficialAppD8Table = new float[] { 30f, 30f, 30f };
                    tableOfficialAppD8OutterCollumn.SetWidths(widthsOfficialAppD8Table);
                    doc.Add(tableOfficialAppD8OutterCollumn);


                    PdfPTable officialInD8OutterCollumn = new PdfPTable(3);
                    officialInD8OutterCollumn.DefaultCell.Border = Rectangle.NO_BORDER;
                    officialInD8OutterCollumn.WidthPercentage = 90;
                    officialInD8OutterCollumn.HorizontalAlignment = Element.ALIGN_LEFT;

                    PdfPCell officialInD8OutterCollumnA = new PdfPCell();
                    officialInD8OutterCollumnA.VerticalAlignment = Element.ALIGN_LEFT;
                    officialInD8OutterCollumnA.AddElement(new Paragraph("NONE", font15Bold));

                    PdfPCell officialInD8OutterCollumnB = new PdfPCell();
                    officialInD8OutterCollumnB.VerticalAlignment = Element.ALIGN_LEFT;
                    officialInD8OutterCollumnB.AddElement(new Paragraph(" ", normalDoc));
                    officialInD8OutterCollumnB.Border = Rectangle.NO_BORDER;

                    PdfPCell officialInD8OutterCollumnC = new PdfPCell();
                    officialInD8OutterCollumnC.VerticalAlignment = Element.ALIGN_LEFT;
                    officialInD8OutterCollumnC.AddElement(new Paragraph(" ", normalDoc));


                    officialInD8OutterCollumn.AddCell(officialInD8OutterCollumnA);
                    officialInD8OutterCollumn.AddCell(officialInD8OutterCollumnB);
                    officialInD8OutterCollumn.AddCell(officialInD8OutterCollumnC);

                    float[] widthsInD8Table = new float[] { 30f, 30f, 30f };
                    officialInD8OutterCollumn.SetWidths(widthsInD8Table);
                    doc.Add(officialInD8OutterCollumn);

                    doc.Add(new Paragraph(" "));

                    PdfPTable tableOfficialAppD8OutterCollumn2 = new PdfPTable(3);
                    tableOfficialAppD8OutterCollumn2.DefaultCell.Border = Rectangle.NO_BORDER;
                    tableOfficialAppD8OutterCollumn2.WidthPercentage = 90;
                    tableOfficialAppD8OutterCollumn2.HorizontalAlignment = Element.ALIGN_LEFT;

                    PdfPCell officialAppD8OutterCollumnA2 = new PdfPCell();
                    officialAppD8OutterCollumnA2.VerticalAlignment = Element.ALIGN_LEFT;
                    officialAppD8OutterCollumnA2.AddElement(new Paragraph("Date of registration:", normalDoc));

                    PdfPCell officialAppD8OutterCollumnB2 = new PdfPCell();
                    officialAppD8OutterCollumnB2.VerticalAlignment = Element.ALIGN_LEFT;
                    officialAppD8OutterCollumnB2.AddElement(new Paragraph(" ", normalDoc));
                    officialAppD8OutterCollumnB2.Border = Rectangle.NO_BORDER;

                    PdfPCell officialAppD8OutterCollumnC2 = new PdfPCell();
                    officialAppD8OutterCollumnC2.VerticalAlignment = Element.ALIGN_LEFT;
                    // On D8 the release date sits in the official grid under its own caption. Its
                    // value, formatted by cm.CustomizeDate, fills the third box of the next row.
                    officialAppD8OutterCollumnC2.AddElement(new Paragraph("Release date (if applicable):", normalDoc));


                    tableOfficialAppD8OutterCollumn2.AddCell(officialAppD8OutterCollumnA2);
                    tableOfficialAppD8OutterCollumn2.AddCell(officialAppD8OutterCollumnB2);
                    tableOfficialAppD8OutterCollumn2.AddCell(officialAppD8OutterCollumnC2);

                    float[] widthsOfficialAppD8Table2 = new float[] { 30f, 30f, 30f };
                    tableOfficialAppD8OutterCollumn2.SetWidths(widthsOfficialAppD8Table2);
                    doc.Add(tableOfficialAppD8OutterCollumn2);

                    PdfPTable officialInD8OutterCollumn2 = new PdfPTable(3);
                    officialInD8OutterCollumn2.DefaultCell.Border = Rectangle.NO_BORDER;
                    officialInD8OutterCollumn2.WidthPercentage = 90;
                    officialInD8OutterCollumn2.HorizontalAlignment = Element.ALIGN_LEFT;

                    PdfPCell officialInD8OutterCollumnA2 = new PdfPCell();
                    officialInD8OutterCollumnA2.VerticalAlignment = Element.ALIGN_LEFT;
                    officialInD8OutterCollumnA2.AddElement(new Paragraph(" ", normalDoc));

                    PdfPCell officialInD8OutterCollumnB2 = new PdfPCell();
                    officialInD8OutterCollumnB2.VerticalAlignment = Element.ALIGN_LEFT;
                    officialInD8OutterCollumnB2.AddElement(new Paragraph(" ", normalDoc));
                    officialInD8OutterCollumnB2.Border = Rectangle.NO_BORDER;

                    PdfPCell officialInD8OutterCollumnC2 = new PdfPCell();
                    officialInD8OutterCollumnC2.VerticalAlignment = Element.ALIGN_LEFT;
                    officialInD8OutterCollumnC2.AddElement(new Paragraph(cm.CustomizeDate(ds1Object.releaseDate), normalDoc));


                    officialInD8OutterCollumn2.AddCell(officialInD8OutterCollumnA2);
                    officialInD8OutterCollumn2.AddCell(officialInD8OutterCollumnB2);
                    officialInD8OutterCollumn2.AddCell(officialInD8OutterCollumnC2);

                    float[] widthsInD8Table2 = new float[] { 30f, 30f, 30f };
                    officialInD8OutterCollumn2.SetWidths(widthsInD8Table2);
                    doc.Add(officialInD8OutterCollumn2);

                    doc.Add(new Paragraph(" "));

                    PdfPTable applicantsContentD8 = new PdfPTable(1);
                    applicantsContentD8.DefaultCell.Border = Rectangle.NO_BORDER;
                    applicantsContentD8.WidthPercentage = 35;
                    applicantsContentD8.HorizontalAlignment = Element.ALIGN_LEFT;

                    PdfPCell applicantsOutterContentD8 = new PdfPCell();
                    applicantsOutterContentD8.VerticalAlignment = Element.ALIGN_LEFT;
                    applicantsOutterContentD8.AddElement(new Paragraph("Full name(s) of applicant(s):", normalDoc));
                    applicantsContentD8.AddCell(applicantsOutterContentD8);
                    doc.Add(applicantsContentD8);

                    PdfPTable applicableContentOutterD8 = new PdfPTable(1);
                    applicableContentOutterD8.DefaultCell.Border = Rectangle.NO_BORDER;
                    applicableContentOutterD8.WidthPercentage = 90;
                    applicableContentOutterD8.HorizontalAlignment = Element.ALIGN_LEFT;

                    PdfPCell applicableContentCollumnD8 = new PdfPCell();
                    applicableContentCollumnD8.VerticalAlignment = Element.ALIGN_LEFT;

                    // The applicants are listed once more from the same array. An empty array
                    // leaves this box empty, as on the other forms.
                    for (int i = 0; i < ds1Object.applicant.Length; i++)
                    {
                        applicableContentCollumnD8.AddElement(new Phrase(cm.ApplicantToString(ds1Object.applicant[i]), normalDoc));
                    }


                    applicableContentOutterD8.AddCell(applicableContentCollumnD8);
                    doc.Add(applicableContentOutterD8);



            doc.Add(new Paragraph(" "));

            #region Priority
            // This is the third copy of the priority grid, with the same widths and the same
            // claim, empty and null cases as D1 and D2.
            PdfPTable priorityOutterCollumnD8 = new PdfPTable(4);
            priorityOutterCollumnD8.DefaultCell.Border = Rectangle.NO_BORDER;
            priorityOutterCollumnD8.WidthPercentage = 90;
            priorityOutterCollumnD8.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell priorityHeaderCollumnD8 = new PdfPCell();
            priorityHeaderCollumnD8.VerticalAlignment = Element.ALIGN_LEFT;
            priorityHeaderCollumnD8.AddElement(new Paragraph("PRIORITY CLAIMED", normalDoc));

            PdfPCell countryHeaderCollumnD8 = new PdfPCell();
            countryHeaderCollumnD8.VerticalAlignment = Element.ALIGN_LEFT;
            countryHeaderCollumnD8.AddElement(new Paragraph("COUNTRY", normalDoc));

            PdfPCell numberHeaderCollumnD8 = new PdfPCell();
            numberHeaderCollumnD8.VerticalAlignment = Element.ALIGN_LEFT;
            numberHeaderCollumnD8.AddElement(new Paragraph("NUMBER", normalDoc));

            PdfPCell dateHeaderCollumnD8 = new PdfPCell();
            dateHeaderCollumnD8.VerticalAlignment = Element.ALIGN_LEFT;
            dateHeaderCollumnD8.AddElement(new Paragraph("DATE", normalDoc));

            priorityOutterCollumnD8.AddCell(priorityHeaderCollumnD8);
            priorityOutterCollumnD8.AddCell(countryHeaderCollumnD8);
            priorityOutterCollumnD8.AddCell(numberHeaderCollumnD8);
            priorityOutterCollumnD8.AddCell(dateHeaderCollumnD8);

            float[] widthsPriorityOutterCollumnD8 = new float[] { 25f, 20f, 25f, 20f };
            priorityOutterCollumnD8.SetWidths(widthsPriorityOutterCollumnD8);
            doc.Add(priorityOutterCollumnD8);

            if (ds1Object.priority != null)
            {
                if (ds1Object.priority.Length > 0)
                {
                    for (int i = 0; i < ds1Object.priority.Length; i++)
                    {
                        PdfPTable priorityContentOutterCollumn = new PdfPTable(4);
                        priorityContentOutterCollumn.DefaultCell.Border = Rectangle.NO_BORDER;
                        priorityContentOutterCollumn.WidthPercentage = 90;
                        priorityContentOutterCollumn.HorizontalAlignment = Element.ALIGN_LEFT;

                        PdfPCell priorityHeaderCollumnblank = new PdfPCell();
                        priorityHeaderCollumnblank.VerticalAlignment = Element.ALIGN_LEFT;
                        priorityHeaderCollumnblank.AddElement(new Paragraph(" ", normalDoc));
                        priorityHeaderCollumnblank.Border = Rectangle.NO_BORDER;

                        PdfPCell countryHeaderCollumnCont = new PdfPCell();
                        countryHeaderCollumnCont.VerticalAlignment = Element.ALIGN_LEFT;
                        countryHeaderCollumnCont.AddElement(new Paragraph(ds1Object.priority[i].priorityCountry, normalDoc));

                        PdfPCell numberHeaderCollumnCont = new PdfPCell();
                        numberHeaderCollumnCont.VerticalAlignment = Element.ALIGN_LEFT;
                        numberHeaderCollumnCont.AddElement(new Paragraph(ds1Object.priority[i].priorityNo, normalDoc));

                        PdfPCell dateHeaderCollumnCont = new PdfPCell();
                        dateHeaderCollumnCont.VerticalAlignment = Element.ALIGN_LEFT;
                        dateHeaderCollumnCont.AddElement(new Paragraph(cm.CustomizeDate(ds1Object.priority[i].priorityDate), normalDoc));

                        priorityContentOutterCollumn.AddCell(priorityHeaderCollumnblank);
                        priorityContentOutterCollumn.AddCell(countryHeaderCollumnCont);
                        priorityContentOutterCollumn.AddCell(numberHeaderCollumnCont);
                        priorityContentOutterCollumn.AddCell(dateHeaderCollumnCont);

                        float[] widthspriorityContentOutterCollumn = new float[] { 25f, 20f, 25f, 20f };
                        priorityContentOutterCollumn.SetWidths(widthspriorityContentOutterCollumn);
                        doc.Add(priorityContentOutterCollumn);
                    }
                }
                else
                {
                    PdfPTable priorityContentOutterCollumn1 = new PdfPTable(4);
                    priorityContentOutterCollumn1.DefaultCell.Border = Rectangle.NO_BORDER;
                    priorityContentOutterCollumn1.WidthPercentage = 90;
                    priorityContentOutterCollumn1.HorizontalAlignment = Element.ALIGN_LEFT;

                    PdfPCell priorityHeaderCollumnblank1 = new PdfPCell();
                    priorityHeaderCollumnblank1.VerticalAlignment = Element.ALIGN_LEFT;
                    priorityHeaderCollumnblank1.AddElement(new Paragraph(" ", normalDoc));
                    priorityHeaderCollumnblank1.Border = Rectangle.NO_BORDER;

                    PdfPCell countryHeaderCollumnCont1 = new PdfPCell();
                    countryHeaderCollumnCont1.VerticalAlignment = Element.ALIGN_LEFT;
                    countryHeaderCollumnCont1.AddElement(new Paragraph(" ", normalDoc));

                    PdfPCell numberHeaderCollumnCont1 = new PdfPCell();
                    numberHeaderCollumnCont1.VerticalAlignment = Element.ALIGN_LEFT;
                    numberHeaderCollumnCont1.AddElement(new Paragraph(" ", normalDoc));

                    PdfPCell dateHeaderCollumnCont1 = new PdfPCell();
                    dateHeaderCollumnCont1.VerticalAlignment = Element.ALIGN_LEFT;
                    dateHeaderCollumnCont1.AddElement(new Paragraph(" ", normalDoc));

                    priorityContentOutterCollumn1.AddCell(priorityHeaderCollumnblank1);
                    priorityContentOutterCollumn1.AddCell(countryHeaderCollumnCont1);
                    priorityContentOutterCollumn1.AddCell(numberHeaderCollumnCont1);
                    priorityContentOutterCollumn1.AddCell(dateHeaderCollumnCont1);

                    float[] widthsPriorityContentTable1 = new float[] { 25f, 20f, 25f, 20f };
                    priorityContentOutterCollumn1.SetWidths(widthsPriorityContentTable1);
                    doc.Add(priorityContentOutterCollumn1);
                }
            }
            else
            {
                PdfPTable priorityContentOutterCollumnD8 = new PdfPTable(4);
                priorityContentOutterCollumnD8.DefaultCell.Border = Rectangle.NO_BORDER;
                priorityContentOutterCollumnD8.WidthPercentage = 90;
                priorityContentOutterCollumnD8.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell priorityHeaderCollumnblankD8 = new PdfPCell();
                priorityHeaderCollumnblankD8.VerticalAlignment = Element.ALIGN_LEFT;
                priorityHeaderCollumnblankD8.AddElement(new Paragraph(" ", normalDoc));
                priorityHeaderCollumnblankD8.Border = Rectangle.NO_BORDER;

                PdfPCell countryHeaderCollumnContD8 = new PdfPCell();
                countryHeaderCollumnContD8.VerticalAlignment = Element.ALIGN_LEFT;
                countryHeaderCollumnContD8.AddElement(new Paragraph(" ", normalDoc));

                PdfPCell numberHeaderCollumnContD8 = new PdfPCell();
                numberHeaderCollumnContD8.VerticalAlignment = Element.ALIGN_LEFT;
                numberHeaderCollumnContD8.AddElement(new Paragraph(" ", normalDoc));

                PdfPCell dateHeaderCollumnContD8 = new PdfPCell();
                dateHeaderCollumnContD8.VerticalAlignment = Element.ALIGN_LEFT;
                dateHeaderCollumnContD8.AddElement(new Paragraph(" ", normalDoc));

                priorityContentOutterCollumnD8.AddCell(priorityHeaderCollumnblankD8);
                priorityContentOutterCollumnD8.AddCell(countryHeaderCollumnContD8);
                priorityContentOutterCollumnD8.AddCell(numberHeaderCollumnContD8);
                priorityContentOutterCollumnD8.AddCell(dateHeaderCollumnContD8);

                float[] widthsPriorityContentTableD8 = new float[] { 25f, 20f, 25f, 20f };
                priorityContentOutterCollumnD8.SetWidths(widthsPriorityContentTableD8);
                doc.Add(priorityContentOutterCollumnD8);
            }
            #endregion

            doc.Add(new Paragraph(" ", normalDoc));

            #region Articles
            // D8 prints classification and articles together in this block. Classification is a
            // plain line, and the articles go in a bordered cell.
            doc.Add(new Paragraph("Classification:  " + ds1Object.internationalClassificationNumber, normalDoc));
            doc.Add(new Paragraph(" ", normalDoc));
            doc.Add(new Paragraph("Articles to which designs is to be applied: ", normalDoc));
            doc.Add(new Paragraph(" ", noMatter));

            PdfPTable articlesContentTableOutterD8 = new PdfPTable(1);
            articlesContentTableOutterD8.DefaultCell.Border = Rectangle.NO_BORDER;
            articlesContentTableOutterD8.WidthPercentage = 90;
            articlesContentTableOutterD8.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell articlesContentOutterCollumnD8 = new PdfPCell();
            articlesContentOutterCollumnD8.VerticalAlignment = Element.ALIGN_LEFT;

            articlesContentOutterCollumnD8.AddElement(new Paragraph(ds1Object.articles, normalDoc));
            articlesContentTableOutterD8.AddCell(articlesContentOutterCollumnD8);
            doc.Add(articlesContentTableOutterD8);

            #endregion

            doc.Add(new Paragraph(" ", normalDoc));

            #region Type of Design
            PdfPTable designOutterTableD8 = new PdfPTable(5);
            designOutterTableD8.DefaultCell.Border = Rectangle.NO_BORDER;
            designOutterTableD8.WidthPercentage = 70;
            designOutterTableD8.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell typeContentCollumnD8 = new PdfPCell();
            typeContentCollumnD8.VerticalAlignment = Element.ALIGN_LEFT;
            typeContentCollumnD8.AddElement(new Paragraph("Type of design", normalDoc));
            typeContentCollumnD8.Border = Rectangle.NO_BORDER;

            PdfPCell checkCollumnD8 = new PdfPCell();
            checkCollumnD8.VerticalAlignment = Element.ALIGN_LEFT;
            // The design-type ticks repeat the lowercased "part a" and "part f" comparison used on
            // D1, D2 and D6.
            if (ds1Object.designType.ToLower() == "part a")
            {
                checkCollumnD8.AddElement(new Paragraph(" X", normalDoc));
            }

            PdfPCell typeIdentifierD8 = new PdfPCell();
            typeIdentifierD8.VerticalAlignment = Element.ALIGN_LEFT;
            typeIdentifierD8.AddElement(new Paragraph("Part A", normalDoc));
            typeIdentifierD8.Border = Rectangle.NO_BORDER;

            PdfPCell checkCollumnD8a = new PdfPCell();
            checkCollumnD8a.VerticalAlignment = Element.ALIGN_LEFT;
            if (ds1Object.designType.ToLower() == "part f")
            {
                checkCollumnD8a.AddElement(new Paragraph(" X", normalDoc));
            }

            PdfPCell typeIdentifierD8a = new PdfPCell();
            typeIdentifierD8a.VerticalAlignment = Element.ALIGN_LEFT;
            typeIdentifierD8a.AddElement(new Paragraph("Part F", normalDoc));
            typeIdentifierD8a.Border = Rectangle.NO_BORDER;


            designOutterTableD8.AddCell(typeContentCollumnD8);
            designOutterTableD8.AddCell(checkCollumnD8);
            designOutterTableD8.AddCell(typeIdentifierD8);
            designOutterTableD8.AddCell(checkCollumnD8a);
            designOutterTableD8.AddCell(typeIdentifierD8a);

            float[] widthsTableD8 = new float[] { 8f, 1f, 8f, 1f, 8f };
            designOutterTableD8.SetWidths(widthsTableD8);

            doc.Add(designOutterTableD8);
            doc.Add(new Paragraph(" ", normalDoc));
            #endregion


            #region Address for Service
            //address for service description
            PdfPTable addrForServiceHeaderTableD8 = new PdfPTable(1);
            // The D8 address for service has the same caption-and-box layout as D2, with no stamp
            // box.
            addrForServiceHeaderTableD8.DefaultCell.Border = Rectangle.NO_BORDER;
            addrForServiceHeaderTableD8.WidthPercentage = 70;
            addrForServiceHeaderTableD8.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell addrForServiceHeaderCollumnD8 = new PdfPCell();
            addrForServiceHeaderCollumnD8.VerticalAlignment = Element.ALIGN_LEFT;
            addrForServiceHeaderCollumnD8.AddElement(new Paragraph("Address for service:", normalDoc));
            addrForServiceHeaderCollumnD8.Border = Rectangle.NO_BORDER;

            addrForServiceHeaderTableD8.AddCell(addrForServiceHeaderCollumnD8);

            float[] widthsAddrForServiceHeaderTableD8 = new float[] { 70f };
            addrForServiceHeaderTableD8.SetWidths(widthsAddrForServiceHeaderTableD8);
            doc.Add(addrForServiceHeaderTableD8);


            //address for service content
            PdfPTable addrForServiceContentTableD8 = new PdfPTable(1);
            addrForServiceContentTableD8.DefaultCell.Border = Rectangle.NO_BORDER;
            addrForServiceContentTableD8.WidthPercentage = 90;
            addrForServiceContentTableD8.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell addrForServiceContentCollumnD8 = new PdfPCell();
            addrForServiceContentCollumnD8.VerticalAlignment = Element.ALIGN_LEFT;
            // On D8 the address is set in the 7-point font, smaller than the 8 points used for it
            // on D1, D2 and D4.
            addrForServiceContentCollumnD8.AddElement(new Phrase(cm.AddressToString(ds1Object.addressForService), basicContent));

            addrForServiceContentTableD8.AddCell(addrForServiceContentCollumnD8);

            float[] widthsAddrForServiceContentTableD8 = new float[] { 90f };
            addrForServiceContentTableD8.SetWidths(widthsAddrForServiceContentTableD8);
            doc.Add(addrForServiceContentTableD8);
            #endregion

            doc.Add(new Paragraph(" ", normalDoc));

            #region Brief Statement
            // The brief statement of features is a plain caption plus a 3-point spacer, followed
            // by the boxed text.
            doc.Add(new Paragraph("Brief statement of features: ", normalDoc));
            doc.Add(new Paragraph(" ", noMatter));


            //brief statement content
            PdfPTable assignmentContentTable = new PdfPTable(1);
            assignmentContentTable.DefaultCell.Border = Rectangle.NO_BORDER;
            assignmentContentTable.WidthPercentage = 90;
            assignmentContentTable.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell assignmentContentCollumn = new PdfPCell();
            assignmentContentCollumn.VerticalAlignment = Element.ALIGN_LEFT;
            // designAbstract fills the brief-statement box in the 7-point font. This is the only
            // place in the document where it is printed.
            assignmentContentCollumn.AddElement(new Paragraph(ds1Object.d8Publication.designAbstract, basicContent));

            assignmentContentTable.AddCell(assignmentContentCollumn);

            doc.Add(assignmentContentTable);
            doc.Add(new Paragraph(" ", normalDoc));

            #endregion


            #region Drawing

            //drawing 
            PdfPTable drawingcontent = new PdfPTable(3);
            // The publication drawing row uses the same 44, 2, 44 layout as the drawings page: the
            // device image on the left and the abstract image on the right.
            drawingcontent.DefaultCell.Border = Rectangle.NO_BORDER;
            drawingcontent.WidthPercentage = 90;
            drawingcontent.HorizontalAlignment = Element.ALIGN_LEFT;

            // cell1 starts with a centred "DRAWING" caption. When displayDevice is false, it
            // prints with just that caption in a bordered box and no image.
            PdfPCell cell1 = new PdfPCell();
            cell1.VerticalAlignment = Element.ALIGN_MIDDLE;

            Paragraph drawingHeader = new Paragraph("DRAWING", normalDoc);
            drawingHeader.Alignment = Element.ALIGN_CENTER;
            cell1.AddElement(drawingHeader);


            // With displayDevice set, the image is loaded and scaled to 150 points as on the
            // drawings page, with no description underneath. An empty imageURL prints "MISSING
            // PICTURE" in 20-point bold under the caption.
            if (ds1Object.d8Publication.displayDevice)
            {
                if (ds1Object.d8Publication.drawing != null)
                {
                    if (ds1Object.d8Publication.drawing.imageURL != "")
                    {
                        PdfPTable nested = new PdfPTable(1);
                        nested.DefaultCell.Border = Rectangle.NO_BORDER;
                        nested.HorizontalAlignment = Element.ALIGN_CENTER;

                        iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(ds1Object.d8Publication.drawing.imageURL);
                        image.Border = Rectangle.NO_BORDER;

                        int imgWidth = ds1Object.d8Publication.drawing.imageWidth;
                        int imgHeight = ds1Object.d8Publication.drawing.imageHeight;
                        float adjImgWidth = 000;
                        float adjImgHeight = 000;

                        //Scale down to a square if possible - keeping a 150x150 square
                        if ((imgWidth > 0) && (imgHeight > 0))
                        {
                            if (imgWidth > imgHeight)
                            {
                                adjImgWidth = 150;
                                adjImgHeight = ((150f * imgHeight) / imgWidth);
                            }
                            else if (imgWidth < imgHeight)
                            {
                                adjImgHeight = 150;
                                adjImgWidth = ((150f * imgWidth) / imgHeight);
                            }
                            else
                            {
                                adjImgHeight = 150;
                                adjImgWidth = 150;
                            }
                        }

                        image.ScaleAbsolute(adjImgWidth, adjImgHeight);

                        PdfPCell iCell = new PdfPCell(image);
                        iCell.Border = Rectangle.NO_BORDER;
                        nested.AddCell(iCell);

                        cell1.AddElement(nested);

                    }
                    else
                    {
                        Paragraph imagePaper = new Paragraph("MISSING PICTURE", extraLargeFont);
                        imagePaper.Alignment = Element.ALIGN_CENTER;
                        cell1.AddElement(imagePaper);
                    }
                }
                else
                {
                    // When the drawing record itself is null, cell1 is replaced by a new cell,
                    // which drops the "DRAWING" caption. The new cell has a fixed height of 110
                    // points with "MISSING PICTURE" between blank lines.
                    cell1 = new PdfPCell();
                    cell1.VerticalAlignment = Element.ALIGN_MIDDLE;
                    cell1.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell1.FixedHeight = 110f;
                    cell1.AddElement(new Paragraph(" "));
                    cell1.AddElement(new Paragraph(" "));
                    cell1.AddElement(new Paragraph("MISSING PICTURE", extraLargeFont));
                    cell1.AddElement(new Paragraph(" "));
                    cell1.AddElement(new Paragraph(" "));
                }

            }

            // The borderless middle cell only separates the two drawing boxes.
            PdfPCell cell2 = new PdfPCell();
            cell2.Border = Rectangle.NO_BORDER;
            cell2.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell2.HorizontalAlignment = Element.ALIGN_CENTER;
            cell2.AddElement(new Paragraph(" "));


            PdfPCell cell3 = new PdfPCell();
            cell3.VerticalAlignment = Element.ALIGN_TOP;
            cell3.HorizontalAlignment = Element.ALIGN_CENTER;
            // The right cell follows displayAbstractDevice. When it is set, the cell carries the
            // "ABSTRACT AS PICTURE" caption and then the abstract image or a placeholder. When it
            // is clear, the cell is a borderless blank.
            if (ds1Object.d8Publication.displayAbstractDevice)
            {
                Paragraph graphic = new Paragraph("ABSTRACT AS PICTURE", normalDoc);
                graphic.Alignment = Element.ALIGN_CENTER;
                cell3.AddElement(graphic);

                if (ds1Object.d8Publication.abstractDrawing != null)
                {
                    if (ds1Object.d8Publication.abstractDrawing.imageURL != "")
                    {
                        PdfPTable nested = new PdfPTable(1);
                        nested.DefaultCell.Border = Rectangle.NO_BORDER;
                        nested.HorizontalAlignment = Element.ALIGN_CENTER;

                        iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(ds1Object.d8Publication.abstractDrawing.imageURL);
                        image.Border = Rectangle.NO_BORDER;

                        int imgWidth = ds1Object.d8Publication.abstractDrawing.imageWidth;
                        int imgHeight = ds1Object.d8Publication.abstractDrawing.imageHeight;
                        float adjImgWidth = 000;
                        float adjImgHeight = 000;

                        //Scale down to a square if possible - keeping a 150x150 square
                        if ((imgWidth > 0) && (imgHeight > 0))
                        {
                            if (imgWidth > imgHeight)
                            {
                                adjImgWidth = 150;
                                adjImgHeight = ((150f * imgHeight) / imgWidth);
                            }
                            else if (imgWidth < imgHeight)
                            {
                                adjImgHeight = 150;
                                adjImgWidth = ((150f * imgWidth) / imgHeight);
                            }
                            else
                            {
                                adjImgHeight = 150;
                                adjImgWidth = 150;
                            }
                        }

                        image.ScaleAbsolute(adjImgWidth, adjImgHeight);

                        PdfPCell iCell = new PdfPCell(image);
                        iCell.Border = Rectangle.NO_BORDER;
                        nested.AddCell(iCell);

                        cell3.AddElement(nested);

                    }
                    else
                    {
                        Paragraph imagePaper = new Paragraph("MISSING PICTURE", extraLargeFont);
                        imagePaper.Alignment = Element.ALIGN_CENTER;
                        cell3.AddElement(imagePaper);
                    }

                }
                else
                {
                    // A null abstractDrawing replaces cell3 in the same way as cell1: the caption
                    // is lost and the cell takes a 110-point fixed height with the placeholder
                    // text.
                    cell3 = new PdfPCell();
                    cell3.VerticalAlignment = Element.ALIGN_MIDDLE;
                    cell3.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell3.FixedHeight = 110f;
                    cell3.AddElement(new Paragraph(" "));
                    cell3.AddElement(new Paragraph(" "));
                    cell3.AddElement(new Paragraph("MISSING PICTURE", extraLargeFont));
                    cell3.AddElement(new Paragraph(" "));
                    cell3.AddElement(new Paragraph(" "));
                }
            }
            else
            {
                // With displayAbstractDevice off, the cell loses its border and holds only a
                // space, so nothing is visible on the right.
                cell3.Border = Rectangle.NO_BORDER;
                cell3.AddElement(new Paragraph(" "));
            }


            drawingcontent.AddCell(cell1);
            drawingcontent.AddCell(cell2);
            drawingcontent.AddCell(cell3);
            float[] widthsdrawingcontent = new float[] { 44f, 2f, 44f };
            drawingcontent.SetWidths(widthsdrawingcontent);
            // When the D8 page is printed, this row is the last element in the document body.
            doc.Add(drawingcontent);

            #endregion
        }
        


                #endregion

                #endregion END OF DOCUMENT CREATION

                // Closing the Document flushes the writer and finishes the temporary file. This
                // must happen before PdfReader opens that file below.
                doc.Close();

                // The second pass reads the finished temporary PDF back, so the watermark can be
                // added to every page without touching the layout code above.
                PdfReader pdfReader = new PdfReader(path + pdfName + "T.pdf");

                // The final file is opened with FileMode.Create, so an existing file with the same
                // name is overwritten.
                FileStream file = new FileStream(path + pdfName + ".pdf", FileMode.Create);
                // PdfStamper copies the pages from the reader into the final ".pdf" stream and
                // allows extra content to be drawn on them.
                PdfStamper stamper = new PdfStamper(pdfReader, file);
                // PdfReader numbers pages from 1, so the loop runs from 1 to NumberOfPages
                // inclusive and stamps every page, the drawings and D8 pages included.
                for (int page = 1; page <= pdfReader.NumberOfPages; page++)
                {
                    // GetPageSizeWithRotation returns the page box with any rotation applied. For
                    // these unrotated A4 pages that is 595 by 842 points.
                    iTextSharp.text.Rectangle pageRect = pdfReader.GetPageSizeWithRotation(page);
                    // GetUnderContent draws beneath the existing page content, so the form text
                    // and tables are painted over the watermark and stay legible.
                    iTextSharp.text.pdf.PdfContentByte canvas = stamper.GetUnderContent(page);
                    // The font is the built-in Helvetica-Bold with Windows-1252 encoding, not
                    // embedded, at 60 points. It is created again on each pass of the loop.
                    canvas.SetFontAndSize(iTextSharp.text.pdf.BaseFont.CreateFont("Helvetica-Bold", iTextSharp.text.pdf.BaseFont.CP1252, false), 60);
                    iTextSharp.text.pdf.PdfGState gs1 = new iTextSharp.text.pdf.PdfGState();
                    // A graphics state with 30% fill opacity makes the gray text translucent.
                    // SetGState is called before the text so that it applies to it.
                    gs1.FillOpacity = 0.3f;
                    canvas.SetGState(gs1);
                    canvas.SetColorFill(iTextSharp.text.BaseColor.GRAY);
                    canvas.BeginText();
                    // The text is centred on a point 50 points right of and 50 points below the
                    // page centre, and rotated 45 degrees. On a 595 by 842 page that point is
                    // (347.5, 371).
                    canvas.ShowTextAligned(Element.ALIGN_CENTER, "CLIENT GENERATED", (pageRect.Width / 2) + 50, (pageRect.Height / 2) - 50, 45);
                    canvas.EndText();
                }
                // The stamper must be closed first, since that writes the final file. The output
                // stream and the reader are closed after it, and only then is the temporary file
                // deleted.
                stamper.Close();
                file.Close();
                pdfReader.Close();
                // Deleting the temporary file leaves only the stamped ".pdf" in the folder.
                System.IO.File.Delete(path + pdfName + "T.pdf");
                // documentURL holds the local file path of the stamped PDF, built the same way as
                // the temporary name, not a web address.
                pdfResponse.documentURL = path + pdfName + ".pdf";
                pdfResponse.noError = true;
            }
            catch (Exception e)
            {
                // Any exception thrown inside the try ends generation here, whether it comes from
                // layout, image loading, file access or stamping. The message is passed back and
                // documentURL is cleared.
                pdfResponse.noError = false;
                pdfResponse.errorMessage = e.Message;
                pdfResponse.documentURL = "";
            }
            // The same response object is returned on both paths; noError distinguishes them.
            return pdfResponse;

        }
    }
}
