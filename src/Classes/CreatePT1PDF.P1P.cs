/*
 * Lays out a provisional patent filing as one PDF built from many small PdfPTable blocks, added to
 * a single iTextSharp Document in page order: the application page, the register page, then the
 * request pages. Values flow from the P1ProvisionalObject and its p2Register and
 * p4RequestToRegistrar parts, mostly through string-building calls such as
 * ApplicantAddressToString, AddressToString, CustomizeDate and FormatPTOIPC, whose results are
 * printed as returned. The Document, the PdfWriter bound to it and the set of Font objects are
 * shared by every section, and a running item counter links the fixed P1 checklist to the extra
 * accompanying-document rows. The order of calls is strict: open the document, add all content,
 * close it to finish the temporary file, then read that file back with PdfReader and PdfStamper to
 * add the under-page watermark before writing the final file. Both files live in the folder named
 * by the PTDocuments application setting.
 */
using System;
using System.Security.Cryptography;
using System.Configuration;
using System.IO;
using iTextSharp;
using iTextSharp.text.pdf;
using iTextSharp.text.html.simpleparser;
using iTextSharp.text;

namespace TorteVik.Classes
{
    public partial class CreatePT1PDF
    {
        #region GeneratePDF
        /// <summary>
        /// Builds the whole provisional filing package in one pass: Form P1, the Form P2 register
        /// entry, then one Form P4 page per lodged request. It writes a temporary file, stamps a
        /// watermark on every page into the final file, and deletes the temporary one. It never
        /// throws; any failure comes back as noError = false with the exception message and an
        /// empty documentURL.
        /// </summary>
        public PDFGenerationResponse GenerateP1PPDF(P1ProvisionalObject pt1Object, string pdfFileName)
        {
            // The response keeps its default field values until exactly one of two places fills
            // it: the success lines at the end of the try, or the catch block. The single return
            // at the bottom hands back whichever one ran.
            PDFGenerationResponse response = new PDFGenerationResponse();
            // Created before the try block so that the same instance is the one opened, filled and
            // closed inside it. Every page, including the P4 pages added later, inherits A4.
            Document document = new Document(PageSize.A4);
            // Everything from reading the configuration to deleting the temporary file runs inside
            // this one try. A missing setting, a locked file, a wrong width array or a failing
            // helper call all end in the same catch and come back as an error message.
            try
            {
                //Note: Constant Elements
                //---------------------------------
                string physFilePath = ConfigurationManager.AppSettings["PTDocuments"];
                // Kept in a local so the closing steps after document.Close build the temporary
                // and final file names from exactly the value that named the file the writer is
                // creating now.
                string pdfFilename = pdfFileName;
                // The layout pass goes to "<name>T.pdf" and the watermark pass later writes
                // "<name>.pdf". The paths are plain string concatenation, so the PTDocuments
                // setting must already end with a directory separator. This FileStream belongs to
                // the writer and is released when document.Close() runs.
                PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(physFilePath + pdfFilename + "T.pdf", FileMode.Create));
                //Setup the FONTS
                //-------------------
                Font normalFont = new Font(Font.FontFamily.HELVETICA, 8, Font.NORMAL);
                // Bold 8 pt Helvetica. On the register page it prints the patent-of-addition and
                // fresh-application numbers so they stand out from the 8 pt labels.
                Font normalFontBold = new Font(Font.FontFamily.HELVETICA, 8, Font.BOLD);
                // Despite its name this is 7 pt regular Helvetica. It is the body font of nearly
                // every P1 cell and of the applicant, address and substitution text on the
                // register page.
                Font normalFontBOLDSmall = new Font(Font.FontFamily.HELVETICA, 7, Font.NORMAL);
                // At 3 pt this font gives a blank paragraph only a few points of height. Every
                // lineFont spacer in the method depends on this small size to keep the gaps
                // between boxes narrow.
                Font lineFont = new Font(Font.FontFamily.HELVETICA, 3, Font.NORMAL);
                Font boldFont = new Font(Font.FontFamily.HELVETICA, 9, Font.BOLD);
                Font normalFontUnderline = new Font(Font.FontFamily.HELVETICA, 8, Font.UNDERLINE);

                Font boldFontBold = new Font(Font.FontFamily.HELVETICA, 8, Font.BOLD);
                Font largeFont = new Font(Font.FontFamily.HELVETICA, 14, Font.BOLD);
                // Regular 8 pt Helvetica for the P1 header lines and the "Dated this ... day of"
                // text beside the receipt box.
                Font sectionIDFont = new Font(Font.FontFamily.HELVETICA, 8, Font.NORMAL);
                // Bold 8 pt Helvetica for the P1 title lines and the two heading lines of each
                // request page.
                Font sectionIDFontBold = new Font(Font.FontFamily.HELVETICA, 8, Font.BOLD);
                Font perforationFontBold = new Font(Font.FontFamily.TIMES_ROMAN, 10, Font.BOLD);
                Font drawingNormalFont = new Font(Font.FontFamily.HELVETICA, 12, Font.NORMAL);

                Font newNormalFontBOLDSmall = new Font(Font.FontFamily.HELVETICA, 7, Font.NORMAL);
                // Bold 7 pt. Section 7a and its fresh-application twin use it for the entered
                // application numbers, so they stand out against the regular 7 pt sentences above
                // them.
                Font boldFontBOLDSmall = new Font(Font.FontFamily.HELVETICA, 7, Font.BOLD);
                // Regular 7 pt with a line through the text. The two "This application is..."
                // sentences switch to this font to show that they do not apply, and the wording
                // stays readable.
                Font strikethroughFont = new Font(Font.FontFamily.HELVETICA, 7, Font.STRIKETHRU);

                Font extraLargeFont = new Font(Font.FontFamily.HELVETICA, 20, Font.BOLD);
                // Bold 15 pt. It prints the "NONE" entries in the application-number boxes on
                // every page type and the long underscore rule above the official-use block on
                // request pages.
                Font boldFontLarge = new Font(Font.FontFamily.HELVETICA, 15, Font.BOLD);
                Font boldFontMedium = new Font(Font.FontFamily.HELVETICA, 9, Font.BOLD);
                Font boldFontTwelve = new Font(Font.FontFamily.HELVETICA, 12, Font.BOLD);
                Font boldFontHEADING = new Font(Font.FontFamily.TIMES_ROMAN, 15, Font.BOLD);
                Font boldFontHEADINGUNDERLINE = new Font(Font.FontFamily.TIMES_ROMAN, 15, Font.BOLD);
                boldFontHEADINGUNDERLINE.IsUnderlined();
                // Content can only be added between Open and Close. Everything above this line
                // only creates font objects.
                document.Open();

                //Start Page 1
                //--------------------------------------------------
                //Section 1
                //----------
                PdfPTable table = new PdfPTable(1);
                // DefaultCell is only the template for cells the table creates itself, as with
                // AddCell of text or of a nested table. The explicit PdfPCell added below keeps
                // its own border, so its Border is cleared separately.
                table.DefaultCell.Border = 0;
                // The percentage is of the space between the page margins, not of the whole sheet.
                // A value of 100 therefore spans from the left margin to the right margin.
                table.WidthPercentage = 100;
                table.HorizontalAlignment = Element.ALIGN_CENTER;

                // One cell carries all six header paragraphs. Once AddElement is used, iTextSharp
                // lays the cell out in composite mode, and each paragraph's own Alignment decides
                // where that paragraph sits.
                PdfPCell cell = new PdfPCell();
                cell.VerticalAlignment = Element.ALIGN_CENTER;

                // Right-aligned, so the form name sits in the top-right corner above the centred
                // title lines that follow.
                Paragraph para = new Paragraph("FORM P1", sectionIDFont);
                para.Alignment = Element.ALIGN_RIGHT;
                cell.AddElement(para);
                para = new Paragraph("REPUBLIC OF SOUTH AFRICA", sectionIDFont);
                para.Alignment = Element.ALIGN_CENTER;
                cell.AddElement(para);
                para = new Paragraph("PATENTS ACT, 1978", sectionIDFont);
                para.Alignment = Element.ALIGN_CENTER;
                cell.AddElement(para);
                para = new Paragraph("APPLICATION FOR A PATENT AND ACKNOWLEDGEMENT OF RECEIPT", sectionIDFontBold);
                para.Alignment = Element.ALIGN_CENTER;
                cell.AddElement(para);
                para = new Paragraph("[Section 30 (1)-Regulation 22]", sectionIDFontBold);
                para.Alignment = Element.ALIGN_CENTER;
                cell.AddElement(para);
                // The request sentence closes the header block in the same 7 pt body font used by
                // the boxes below.
                para = new Paragraph("The granting of a patent is hereby requested by the undermentioned applicant on the basis of the present application.", normalFontBOLDSmall);
                para.Alignment = Element.ALIGN_CENTER;
                cell.AddElement(para);
                // A new PdfPCell has a thin box border by default. Clearing it leaves the header
                // block as plain text with no frame.
                cell.Border = 0;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                table.AddCell(cell);

                // The header table is the first content on page 1. Every later section is placed
                // below it in the order of the document.Add calls.
                document.Add(table);
                // An empty paragraph in the 3 pt line font acts as a thin vertical spacer between
                // boxed sections. A normal-size font would add a much larger gap.
                document.Add(new Paragraph("  ", lineFont));

                //---------------------
                //Section 2 
                //-----------------------
                //Section 2a
                //----------
                PdfPTable table1 = new PdfPTable(3);
                // Three columns: the official-number box, a borderless gap and the reference box.
                // The widths set further down make the first box narrower than the other two.
                table1.WidthPercentage = 100;
                table1.HorizontalAlignment = Element.ALIGN_LEFT;

                // This cell is not given a Border value, so it keeps the default thin box, and
                // that box frames the label.
                PdfPCell cell1 = new PdfPCell();
                cell1.VerticalAlignment = Element.ALIGN_LEFT;

                para = new Paragraph("Official Application No.", normalFontBOLDSmall);
                para.Alignment = Element.ALIGN_CENTER;
                cell1.AddElement(para);

                PdfPCell cell2 = new PdfPCell();
                cell2.VerticalAlignment = Element.ALIGN_LEFT;
                // The single-space paragraph gives the gap cell some content. Its border is
                // removed on the next line, so it shows only white space between the two framed
                // boxes.
                cell2.AddElement(new Paragraph(" ", normalFontBOLDSmall));
                cell2.Border = 0;

                PdfPCell cell3 = new PdfPCell();
                cell3.VerticalAlignment = Element.ALIGN_LEFT;
                // Centred label for the agent's reference. The reference value itself appears in
                // the matching box of the next row.
                para = new Paragraph("Applicant's or Agent's Reference", normalFontBOLDSmall);
                para.Alignment = Element.ALIGN_CENTER;
                cell3.AddElement(para);

                // Cells fill a row from left to right, and a row is rendered only when it has as
                // many cells as the table has columns. Each table here gets exactly that number of
                // cells, so each prints as one complete row.
                table1.AddCell(cell1);
                table1.AddCell(cell2);
                table1.AddCell(cell3);

                // Relative widths. 30 : 35 : 35 split the page width proportionally; they are not
                // absolute points. The middle cell is borderless so the two boxes look separate.
                float[] widths1 = new float[] { 30f, 35f, 35f };
                // SetWidths needs one entry per column, and an array of the wrong length throws,
                // which would end the whole run in the catch block. Example: 30 + 35 + 35 = 100,
                // so the first box takes 30% of the table width.
                table1.SetWidths(widths1);

                document.Add(table1);

                //---------------------
                //Section 2 
                //----------
                //Section 2b
                //----------
                PdfPTable table2 = new PdfPTable(5);
                table2.WidthPercentage = 100;
                table2.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell21 = new PdfPCell();
                cell21.VerticalAlignment = Element.ALIGN_LEFT;
                cell21.AddElement(new Paragraph(" ", normalFontBOLDSmall));
                // The blank paragraphs above and below pad the small code box vertically. The row
                // height is still set by the tallest cell in the row.
                cell21.AddElement(new Paragraph(" 21", normalFontBOLDSmall));
                cell21.AddElement(new Paragraph(" ", normalFontBOLDSmall));

                PdfPCell cell22 = new PdfPCell();
                cell22.VerticalAlignment = Element.ALIGN_LEFT;
                cell22.AddElement(new Paragraph(" ", normalFontBOLDSmall));
                cell22.AddElement(new Paragraph(" 01", normalFontBOLDSmall));
                cell22.AddElement(new Paragraph(" ", normalFontBOLDSmall));

                PdfPCell cell23 = new PdfPCell();
                cell23.VerticalAlignment = Element.ALIGN_LEFT;
                // "NONE" is fixed text in 15 pt bold. No field of pt1Object fills the official
                // application number on this page.
                cell23.AddElement(new Paragraph("NONE", boldFontLarge));

                PdfPCell cell24 = new PdfPCell();
                cell24.VerticalAlignment = Element.ALIGN_LEFT;
                cell24.AddElement(new Paragraph(" ", normalFontBOLDSmall));
                // With its border removed, this fourth column becomes blank space between the
                // number box and the reference box.
                cell24.Border = 0;

                PdfPCell cell25 = new PdfPCell();
                cell25.VerticalAlignment = Element.ALIGN_LEFT;
                cell25.AddElement(new Paragraph(" ", normalFontBOLDSmall));
                // The reference is centred under an empty first line, so it sits roughly in the
                // middle of its box. The register page and every request page repeat this same
                // uniqueReference value.
                para = new Paragraph(pt1Object.uniqueReference, normalFontBOLDSmall);
                para.Alignment = Element.ALIGN_CENTER;
                cell25.AddElement(para);

                // The order of the AddCell calls sets the left-to-right order of the five boxes.
                // Reordering them moves values into boxes with different widths.
                table2.AddCell(cell21);
                table2.AddCell(cell22);
                table2.AddCell(cell23);
                table2.AddCell(cell24);
                table2.AddCell(cell25);

                // Five columns: the "21" and "01" code boxes, the "NONE" box, a borderless gap,
                // and the agent reference. The widths are proportions of the full page width.
                float[] widths2 = new float[] { 5f, 5f, 20f, 35f, 35f };
                table2.SetWidths(widths2);

                document.Add(table2);
                document.Add(new Paragraph(" ", lineFont));

                //------------------------
                //Section 3
                //-----------
                PdfPTable table3 = new PdfPTable(2);
                table3.WidthPercentage = 100;
                table3.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell31 = new PdfPCell();
                cell31.VerticalAlignment = Element.ALIGN_LEFT;
                // A fixed code label in its own narrow box. The heading text follows in the wide
                // box to its right.
                cell31.AddElement(new Paragraph(" 71", normalFontBOLDSmall));
                PdfPCell cell32 = new PdfPCell();
                cell32.VerticalAlignment = Element.ALIGN_LEFT;
                cell32.AddElement(new Paragraph(" Full Name(s) of Applicant(s)", normalFontBOLDSmall));

                table3.AddCell(cell31);
                table3.AddCell(cell32);

                // Relative widths of 5 : 95 give the code box one twentieth of the table width.
                float[] widths3 = new float[] { 5f, 95f };
                table3.SetWidths(widths3);

                // The heading row and the applicant box under it are separate tables, so they
                // print as two stacked boxes.
                document.Add(table3);

                //-------------
                PdfPTable table31 = new PdfPTable(1);
                table31.WidthPercentage = 100;
                table31.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell311 = new PdfPCell();
                // All applicants go into this one cell, one Phrase each, so the box grows taller
                // as applicants are added and their entries follow one another in array order.
                cell311.VerticalAlignment = Element.ALIGN_LEFT;
                // With one or two applicants, the name-and-address text is upper-cased. With three
                // or more, it is printed exactly as ApplicantAddressToString returns it. The
                // applicant array must be non-null, since Length is read before any check.
                if (pt1Object.applicant.Length <= 2)
                {
                    // Example: two applicants give two upper-cased entries in array order. An
                    // empty array adds nothing and leaves the box empty.
                    for (int i = 0; i < pt1Object.applicant.Length; i++)
                    {
                        // ToUpper uses the current culture, so the result for non-ASCII letters
                        // depends on the machine's culture settings.
                        cell311.AddElement(new Phrase(cm.ApplicantAddressToString(pt1Object.applicant[i]).ToUpper(), normalFontBOLDSmall));
                    };
                }
                else
                {
                    for (int i = 0; i < pt1Object.applicant.Length; i++)
                    {
                        // Three or more applicants are added in array order with their original
                        // letter case.
                        cell311.AddElement(new Phrase(cm.ApplicantAddressToString(pt1Object.applicant[i]), normalFontBOLDSmall));
                    };
                }
                table31.AddCell(cell311);
                // A one-column table with a single relative width still spans the whole table
                // width. Any single positive value would give the same layout.
                float[] widths31 = new float[] { 100f };
                table31.SetWidths(widths31);

                document.Add(table31);
                document.Add(new Paragraph(" ", lineFont));
                //-------------
                //Section 4
                //-----------
                PdfPTable table4 = new PdfPTable(2);
                table4.WidthPercentage = 100;
                table4.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell41 = new PdfPCell();
                cell41.VerticalAlignment = Element.ALIGN_LEFT;
                // The leading space moves the code label slightly away from the left edge of its
                // box, matching the other code labels on this page.
                cell41.AddElement(new Paragraph(" 54", normalFontBOLDSmall));
                PdfPCell cell42 = new PdfPCell();
                cell42.VerticalAlignment = Element.ALIGN_LEFT;
                cell42.AddElement(new Paragraph(" Title of invention", normalFontBOLDSmall));

                table4.AddCell(cell41);
                table4.AddCell(cell42);

                float[] widths4 = new float[] { 5f, 95f };
                table4.SetWidths(widths4);

                document.Add(table4);

                // A separate one-column table holds the title itself, stacked directly under the
                // "54" heading row.
                PdfPTable table41 = new PdfPTable(1);
                table41.WidthPercentage = 100;
                table41.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell411 = new PdfPCell();
                cell411.VerticalAlignment = Element.ALIGN_LEFT;
                // The title is printed as stored, in 7 pt, with no change of case. A long title
                // wraps inside the full-width box.
                cell411.AddElement(new Paragraph(pt1Object.patentTitle, normalFontBOLDSmall));
                table41.AddCell(cell411);
                document.Add(table41);
                document.Add(new Paragraph(" ", lineFont));
                //-------------
                //Section 6
                //-----------
                PdfPTable table5 = new PdfPTable(1);
                table5.WidthPercentage = 100;
                table5.HorizontalAlignment = Element.ALIGN_LEFT;


                PdfPCell cell51 = new PdfPCell();
                cell51.VerticalAlignment = Element.ALIGN_LEFT;
                // The claim sentence and the country, number and date line below it are two
                // paragraphs in the same framed cell, so they print as one section.
                cell51.AddElement(new Paragraph(" The applicant claims priority as set out on the accompanying Form P.2. The earliest priority claimed is", normalFontBOLDSmall));

                // Only the earliest priority claim appears on P1, and the full list is printed on
                // P2. A null or empty priority array leaves the COUNTRY, NUMBER and DATE labels
                // blank, padded with spaces so the labels stay spread across the line.
                if ((pt1Object.p2Register.priority != null) && (pt1Object.p2Register.priority.Length > 0))
                {
                    PriorityObject tempPriorityObject = new PriorityObject();
                    // The result of EarliestPriority replaces the instance created on the previous
                    // line.
                    tempPriorityObject = cm.EarliestPriority(pt1Object.p2Register.priority);

                    // The runs of spaces are the only thing keeping the three labels apart.
                    // Changing the font or size will shift them.
                    cell51.AddElement(new Paragraph(" COUNTRY:  " + tempPriorityObject.priorityCountry + "                                     NUMBER: " + tempPriorityObject.priorityNo + "                                        DATE: " + cm.CustomizeDate(tempPriorityObject.priorityDate), normalFontBOLDSmall));
                }
                else
                {
                    // The same three labels as the filled line, with empty values. The box keeps
                    // the same height and layout whether or not a priority is claimed.
                    cell51.AddElement(new Paragraph(" COUNTRY:                                                                                               NUMBER:                                                                                       DATE: ", normalFontBOLDSmall));
                }
                table5.AddCell(cell51);
                document.Add(table5);
                document.Add(new Paragraph(" ", lineFont));


                //----------------
                //S7
                //---------
                PdfPTable table6 = new PdfPTable(1);
                table6.WidthPercentage = 100;
                table6.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell61 = new PdfPCell();
                cell61.VerticalAlignment = Element.ALIGN_LEFT;

                // When the addition-to-patent number is an empty string, the sentence is printed
                // struck through to show that it does not apply. Any other value, including null,
                // prints it normally.
                if (pt1Object.p2Register.additionToPatentNo != "")
                {
                    // Example: a value such as "12345" prints this sentence normally. The empty
                    // string sends control to the struck-through branch below.
                    cell61.AddElement(new Paragraph(" This application is for a patent of addition to patent application No.", normalFontBOLDSmall));
                }
                else
                {
                    // The text is identical to the other branch, so only the font changes and the
                    // row keeps the same layout either way.
                    cell61.AddElement(new Paragraph(" This application is for a patent of addition to patent application No.", strikethroughFont));
                }
                table6.AddCell(cell61);
                // No spacer follows this sentence row, so the 21/01/number row below sits directly
                // against it.
                document.Add(table6);
                //-----------------
                //S7a
                //------
                PdfPTable table66 = new PdfPTable(3);
                // The two checks on additionToPatentNo differ. An empty string gives a struck
                // sentence above and an empty bold number here. Null gives a normal sentence above
                // and a blank placeholder here. Any other value gives a normal sentence and the
                // number in bold.
                table66.WidthPercentage = 100;
                table66.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cella61 = new PdfPCell();
                cella61.VerticalAlignment = Element.ALIGN_LEFT;
                cella61.AddElement(new Paragraph(" 21", normalFontBOLDSmall));

                PdfPCell cella62 = new PdfPCell();
                cella62.VerticalAlignment = Element.ALIGN_LEFT;
                cella62.AddElement(new Paragraph(" 01", normalFontBOLDSmall));

                PdfPCell cella63 = new PdfPCell();
                cella63.VerticalAlignment = Element.ALIGN_LEFT;
                // Here only null is excluded. An empty string still produces an empty bold
                // paragraph in the number cell.
                if (pt1Object.p2Register.additionToPatentNo != null)
                {
                    cella63.AddElement(new Paragraph(pt1Object.p2Register.additionToPatentNo, boldFontBOLDSmall));
                }
                else
                {
                    // A space keeps the number cell from being empty, so the row still has a line
                    // of height.
                    cella63.AddElement(new Paragraph(" ", normalFontBOLDSmall));
                }

                table66.AddCell(cella61);
                table66.AddCell(cella62);
                table66.AddCell(cella63);

                // The 5 : 5 : 90 split matches the accompanying-document item rows, so these code
                // boxes line up with the tick and number boxes further down the page.
                float[] widths66 = new float[] { 5f, 5f, 90f };
                table66.SetWidths(widths66);

                document.Add(table66);
                document.Add(new Paragraph(" ", lineFont));
                //-----------------
                //s7
                //------
                PdfPTable table67 = new PdfPTable(1);
                table67.WidthPercentage = 100;
                table67.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell671 = new PdfPCell();
                cell671.VerticalAlignment = Element.ALIGN_LEFT;
                // Same strike-through rule as the patent-of-addition sentence, applied to the
                // fresh-application number.
                if (pt1Object.p2Register.freshApplicationBasedOn != "")
                {
                    // Example: any non-empty freshApplicationBasedOn prints this sentence
                    // normally. The empty string takes the strike-through branch.
                    cell671.AddElement(new Paragraph(" This application is a fresh application in terms of section 37 and based on Application No.", normalFontBOLDSmall));
                }
                else
                {
                    cell671.AddElement(new Paragraph(" This application is a fresh application in terms of section 37 and based on Application No.", strikethroughFont));
                }
                table67.AddCell(cell671);
                document.Add(table67);

                //-----------------
                //s7A
                //------
                PdfPTable table77 = new PdfPTable(3);
                table77.WidthPercentage = 100;
                table77.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellb61 = new PdfPCell();
                cellb61.VerticalAlignment = Element.ALIGN_LEFT;
                cellb61.AddElement(new Paragraph(" 21", normalFontBOLDSmall));

                PdfPCell cellb62 = new PdfPCell();
                cellb62.VerticalAlignment = Element.ALIGN_LEFT;
                cellb62.AddElement(new Paragraph(" 01", normalFontBOLDSmall));

                PdfPCell cellb63 = new PdfPCell();
                cellb63.VerticalAlignment = Element.ALIGN_LEFT;
                // For null, the placeholder uses the 3 pt line font, so the empty cell stays
                // shallow.
                if (pt1Object.p2Register.freshApplicationBasedOn != null)
                {
                    // Any non-null value, including the empty string, is printed in bold 7 pt.
                    cellb63.AddElement(new Paragraph(pt1Object.p2Register.freshApplicationBasedOn, boldFontBOLDSmall));
                }
                else
                {
                    cellb63.AddElement(new Paragraph(" ", lineFont));
                }

                table77.AddCell(cellb61);
                table77.AddCell(cellb62);
                table77.AddCell(cellb63);

                float[] widths77 = new float[] { 5f, 5f, 90f };
                table77.SetWidths(widths77);

                document.Add(table77);
                document.Add(new Paragraph(" ", lineFont));

                //----------------
                //S8
                //-----------
                PdfPTable table7 = new PdfPTable(1);
                // Only 70% of the page width, so the heading box is narrower than the item rows
                // below it.
                table7.WidthPercentage = 70;
                table7.HorizontalAlignment = Element.ALIGN_LEFT;


                PdfPCell cell71 = new PdfPCell();
                cell71.VerticalAlignment = Element.ALIGN_LEFT;
                // Heading for the numbered checklist. Items 1 to 13 always print. Item 14 and the
                // extra accompanying documents appear only in the cases handled further down.
                cell71.AddElement(new Paragraph("This application is accompanied by:", normalFontBOLDSmall));

                table7.AddCell(cell71);
                document.Add(table7);

                // Fetched here but only rendered after items 1 to 14, so the extra documents
                // always follow the fixed rows on the form.
                AccompaningDocListObject[] patentDocList = cm.GetPatentAccompaningListP1P(pt1Object);

                //S8a
                //--------
                PdfPTable table8 = new PdfPTable(3);
                // Each checklist row is its own three-column table: a tick box, an item number and
                // a borderless description cell.
                table8.WidthPercentage = 100;
                table8.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cella1 = new PdfPCell();
                cella1.VerticalAlignment = Element.ALIGN_LEFT;

                // Starts empty and is always replaced in one of the four branches below, so the
                // description cell never prints an empty string.
                string description1 = "";
                // The specification box is ticked whenever p6SpecificationLodged is true. The page
                // count is shown only when specificationPages is neither "" nor "0". Otherwise the
                // sentence keeps the "______" blank for hand entry. The P6S attachment check does
                // not change the output, because the first two branches produce the same text.
                if (pt1Object.p6SpecificationLodged)
                {
                    // specificationPages is compared as a string, so a value like "00" or " 0"
                    // counts as a real page count.
                    if (cm.DocumentExists(pt1Object.recAttachments, "P6S") && pt1Object.specificationPages != "" && pt1Object.specificationPages != "0")
                    {
                        // Example: with p6SpecificationLodged true and specificationPages "12",
                        // this row prints an X and " A single copy of a provisional specification
                        // of 12 pages."
                        cella1.AddElement(new Paragraph(" X", normalFontBOLDSmall));
                        description1 = " A single copy of a provisional specification of " + pt1Object.specificationPages + " pages.";
                    }
                    else if (pt1Object.specificationPages != "" && pt1Object.specificationPages != "0")
                    {
                        cella1.AddElement(new Paragraph(" X", normalFontBOLDSmall));
                        description1 = " A single copy of a provisional specification of " + pt1Object.specificationPages + " pages.";
                    }
                    else
                    {
                        // Example: a lodged specification with specificationPages "0" or "" still
                        // ticks the box, but the page count stays as underscores.
                        cella1.AddElement(new Paragraph(" X", normalFontBOLDSmall));
                        description1 = " A single copy of a provisional specification of ______ pages.";
                    }
                }
                else
                {
                    // When no specification is lodged, the box is left blank and the page count
                    // stays as underscores, whatever specificationPages holds.
                    cella1.AddElement(new Paragraph(" ", normalFontBOLDSmall));
                    description1 = " A single copy of a provisional specification of ______ pages.";
                }

                PdfPCell cella2 = new PdfPCell();
                cella2.VerticalAlignment = Element.ALIGN_LEFT;
                // Item numbers 1 to 14 are fixed text. Only the extra accompanying documents
                // further down are numbered by the running counter.
                cella2.AddElement(new Paragraph(" 1.", normalFontBOLDSmall));

                PdfPCell cella3 = new PdfPCell();
                cella3.VerticalAlignment = Element.ALIGN_LEFT;
                cella3.AddElement(new Paragraph(description1, normalFontBOLDSmall));
                // Borderless, so only the tick box and the number box are framed in each checklist
                // row.
                cella3.Border = 0;

                table8.AddCell(cella1);
                table8.AddCell(cella2);
                table8.AddCell(cella3);

                // The 5 : 5 : 90 split is repeated for every checklist row, so the tick boxes and
                // numbers form aligned columns down the list.
                float[] widthsa = new float[] { 5f, 5f, 90f };
                table8.SetWidths(widthsa);

                document.Add(table8);

                //-------------
                PdfPTable table88 = new PdfPTable(3);
                table88.WidthPercentage = 100;
                table88.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellb1 = new PdfPCell();
                cellb1.VerticalAlignment = Element.ALIGN_LEFT;

                string description2 = "";
                // Same rules as item 1, applied to drawingPages: ticked when a specification is
                // lodged, and the count is shown only when it is neither "" nor "0".
                if (pt1Object.p6SpecificationLodged)
                {
                    // Checked in the same order as item 1, so the same inputs lead to the same
                    // tick decision for both items.
                    if (cm.DocumentExists(pt1Object.recAttachments, "P6S") && pt1Object.drawingPages != "" && pt1Object.drawingPages != "0")
                    {
                        cellb1.AddElement(new Paragraph(" X", normalFontBOLDSmall));
                        // Example: drawingPages "3" with a lodged specification gives an X and "
                        // Drawings of 3 sheet(s)."
                        description2 = " Drawings of " + pt1Object.drawingPages + " sheet(s).";
                    }
                    else if (pt1Object.drawingPages != "" && pt1Object.drawingPages != "0")
                    {
                        cellb1.AddElement(new Paragraph(" X", normalFontBOLDSmall));
                        description2 = " Drawings of " + pt1Object.drawingPages + " sheet(s).";
                    }
                    else
                    {
                        cellb1.AddElement(new Paragraph(" X", normalFontBOLDSmall));
                        // A lodged specification with no usable drawingPages value still ticks the
                        // box, but the sheet count stays blank.
                        description2 = " Drawings of _____ sheet(s).";
                    }
                }
                else
                {
                    cellb1.AddElement(new Paragraph(" ", normalFontBOLDSmall));
                    description2 = " Drawings of _____ sheet(s).";
                }


                PdfPCell cellb2 = new PdfPCell();
                cellb2.VerticalAlignment = Element.ALIGN_LEFT;
                cellb2.AddElement(new Paragraph(" 2.", normalFontBOLDSmall));

                PdfPCell cellb3 = new PdfPCell();
                cellb3.VerticalAlignment = Element.ALIGN_LEFT;
                cellb3.AddElement(new Paragraph(description2, normalFontBOLDSmall));
                cellb3.Border = 0;

                table88.AddCell(cellb1);
                table88.AddCell(cellb2);
                table88.AddCell(cellb3);

                float[] widthsb = new float[] { 5f, 5f, 90f };
                table88.SetWidths(widthsb);

                document.Add(table88);
                //-------------
                PdfPTable table99 = new PdfPTable(3);
                table99.WidthPercentage = 100;
                table99.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellc1 = new PdfPCell();
                cellc1.VerticalAlignment = Element.ALIGN_LEFT;
                // Item 3's tick box always holds a space. No field of pt1Object is read for it.
                cellc1.AddElement(new Paragraph(" ", normalFontBOLDSmall));

                PdfPCell cellc2 = new PdfPCell();
                cellc2.VerticalAlignment = Element.ALIGN_LEFT;
                cellc2.AddElement(new Paragraph(" 3.", normalFontBOLDSmall));

                PdfPCell cellc3 = new PdfPCell();
                cellc3.VerticalAlignment = Element.ALIGN_LEFT;
                cellc3.AddElement(new Paragraph(" Publication particulars and Abstract(Form P8)", normalFontBOLDSmall));
                cellc3.Border = 0;

                table99.AddCell(cellc1);
                table99.AddCell(cellc2);
                table99.AddCell(cellc3);

                float[] widthsc = new float[] { 5f, 5f, 90f };
                table99.SetWidths(widthsc);

                document.Add(table99);
                //-------------
                PdfPTable table999 = new PdfPTable(3);
                table999.WidthPercentage = 100;
                table999.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell celld1 = new PdfPCell();
                celld1.VerticalAlignment = Element.ALIGN_LEFT;
                // Item 4's tick box is likewise never filled by this method.
                celld1.AddElement(new Paragraph(" ", normalFontBOLDSmall));

                PdfPCell celld2 = new PdfPCell();
                celld2.VerticalAlignment = Element.ALIGN_LEFT;
                celld2.AddElement(new Paragraph(" 4.", normalFontBOLDSmall));

                PdfPCell celld3 = new PdfPCell();
                celld3.VerticalAlignment = Element.ALIGN_LEFT;
                celld3.AddElement(new Paragraph(" A copy of Figure of the drawings (if any) for the abstract", normalFontBOLDSmall));
                celld3.Border = 0;

                table999.AddCell(celld1);
                table999.AddCell(celld2);
                table999.AddCell(celld3);

                float[] widthsd = new float[] { 5f, 5f, 90f };
                table999.SetWidths(widthsd);

                document.Add(table999);
                //-------------
                PdfPTable table9999 = new PdfPTable(3);
                table9999.WidthPercentage = 100;
                table9999.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell celle1 = new PdfPCell();
                celle1.VerticalAlignment = Element.ALIGN_LEFT;
                // Ticked when either an AIV or an ASS attachment is present.
                if (cm.DocumentExists(pt1Object.recAttachments, "AIV") || (cm.DocumentExists(pt1Object.recAttachments, "ASS")))
                {
                    celle1.AddElement(new Paragraph(" X", normalFontBOLDSmall));
                }
                else
                {
                    celle1.AddElement(new Paragraph(" ", normalFontBOLDSmall));
                }

                PdfPCell celle2 = new PdfPCell();
                celle2.VerticalAlignment = Element.ALIGN_LEFT;
                celle2.AddElement(new Paragraph(" 5.", normalFontBOLDSmall));

                PdfPCell celle3 = new PdfPCell();
                celle3.VerticalAlignment = Element.ALIGN_LEFT;
                celle3.AddElement(new Paragraph(" Assignment of invention", normalFontBOLDSmall));
                celle3.Border = 0;

                table9999.AddCell(celle1);
                table9999.AddCell(celle2);
                table9999.AddCell(celle3);

                float[] widthse = new float[] { 5f, 5f, 90f };
                table9999.SetWidths(widthse);

                document.Add(table9999);
                //-------------
                PdfPTable tablef = new PdfPTable(3);
                tablef.WidthPercentage = 100;
                tablef.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellf1 = new PdfPCell();
                cellf1.VerticalAlignment = Element.ALIGN_LEFT;
                // Ticked only when a PRD attachment is present.
                if (cm.DocumentExists(pt1Object.recAttachments, "PRD"))
                {
                    cellf1.AddElement(new Paragraph(" X", normalFontBOLDSmall));
                }
                else
                {
                    cellf1.AddElement(new Paragraph(" ", normalFontBOLDSmall));
                }

                PdfPCell cellf2 = new PdfPCell();
                cellf2.VerticalAlignment = Element.ALIGN_LEFT;
                cellf2.AddElement(new Paragraph(" 6.", normalFontBOLDSmall));

                PdfPCell cellf3 = new PdfPCell();
                cellf3.VerticalAlignment = Element.ALIGN_LEFT;
                cellf3.AddElement(new Paragraph(" Certified priority document(s)", normalFontBOLDSmall));
                cellf3.Border = 0;

                tablef.AddCell(cellf1);
                tablef.AddCell(cellf2);
                tablef.AddCell(cellf3);

                float[] widthsf = new float[] { 5f, 5f, 90f };
                tablef.SetWidths(widthsf);

                document.Add(tablef);
                //-------------
                PdfPTable tableg = new PdfPTable(3);
                tableg.WidthPercentage = 100;
                tableg.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellg1 = new PdfPCell();
                cellg1.VerticalAlignment = Element.ALIGN_LEFT;
                // Ticked only when a TLP attachment is present.
                if (cm.DocumentExists(pt1Object.recAttachments, "TLP"))
                {
                    cellg1.AddElement(new Paragraph(" X", normalFontBOLDSmall));
                }
                else
                {
                    cellg1.AddElement(new Paragraph(" ", normalFontBOLDSmall));
                }

                PdfPCell cellg2 = new PdfPCell();
                cellg2.VerticalAlignment = Element.ALIGN_LEFT;
                cellg2.AddElement(new Paragraph(" 7.", normalFontBOLDSmall));

                PdfPCell cellg3 = new PdfPCell();
                cellg3.VerticalAlignment = Element.ALIGN_LEFT;
                cellg3.AddElement(new Paragraph(" Translation(s) of the priority document(s)", normalFontBOLDSmall));
                cellg3.Border = 0;

                tableg.AddCell(cellg1);
                tableg.AddCell(cellg2);
                tableg.AddCell(cellg3);

                float[] widthsg = new float[] { 5f, 5f, 90f };
                tableg.SetWidths(widthsg);

                document.Add(tableg);
                //-------------
                PdfPTable tableh = new PdfPTable(3);
                tableh.WidthPercentage = 100;
                tableh.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellh1 = new PdfPCell();
                cellh1.VerticalAlignment = Element.ALIGN_LEFT;
                // Ticked only when an APR attachment is present.
                if (cm.DocumentExists(pt1Object.recAttachments, "APR"))
                {
                    cellh1.AddElement(new Paragraph(" X", normalFontBOLDSmall));
                }
                else
                {
                    cellh1.AddElement(new Paragraph(" ", normalFontBOLDSmall));
                }

                PdfPCell cellh2 = new PdfPCell();
                cellh2.VerticalAlignment = Element.ALIGN_LEFT;
                cellh2.AddElement(new Paragraph(" 8.", normalFontBOLDSmall));

                PdfPCell cellh3 = new PdfPCell();
                cellh3.VerticalAlignment = Element.ALIGN_LEFT;
                cellh3.AddElement(new Paragraph(" Assignment of priority rights", normalFontBOLDSmall));
                cellh3.Border = 0;

                tableh.AddCell(cellh1);
                tableh.AddCell(cellh2);
                tableh.AddCell(cellh3);

                float[] widthsh = new float[] { 5f, 5f, 90f };
                tableh.SetWidths(widthsh);

                document.Add(tableh);
                //-------------
                PdfPTable tablei = new PdfPTable(3);
                tablei.WidthPercentage = 100;
                tablei.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell celli1 = new PdfPCell();
                celli1.VerticalAlignment = Element.ALIGN_LEFT;
                if (pt1Object.p2RegisterLodged)
                {
                    celli1.AddElement(new Paragraph(" ", normalFontBOLDSmall));
                }
                else
                {
                    celli1.AddElement(new Paragraph(" ", normalFontBOLDSmall));
                }

                PdfPCell celli2 = new PdfPCell();
                celli2.VerticalAlignment = Element.ALIGN_LEFT;
                celli2.AddElement(new Paragraph(" 9.", normalFontBOLDSmall));

                PdfPCell celli3 = new PdfPCell();
                celli3.VerticalAlignment = Element.ALIGN_LEFT;
                celli3.AddElement(new Paragraph(" A copy of the Form P.2 and the specification of S.A Patent Application No (if applicable).", normalFontBOLDSmall));
                celli3.Border = 0;

                tablei.AddCell(celli1);
                tablei.AddCell(celli2);
                tablei.AddCell(celli3);

                float[] widthsi = new float[] { 5f, 5f, 90f };
                tablei.SetWidths(widthsi);

                document.Add(tablei);
                //-------------
                PdfPTable tablej = new PdfPTable(3);
                tablej.WidthPercentage = 100;
                tablej.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellj1 = new PdfPCell();
                cellj1.VerticalAlignment = Element.ALIGN_LEFT;
                // Driven by the lodged flag rather than by an attachment code.
                if (pt1Object.p3DeclarationLodged)
                {
                    // Example: p3DeclarationLodged true prints an X here, whichever attachments
                    // are present.
                    cellj1.AddElement(new Paragraph(" X", normalFontBOLDSmall));
                }
                else
                {
                    cellj1.AddElement(new Paragraph(" ", normalFontBOLDSmall));
                }

                PdfPCell cellj2 = new PdfPCell();
                cellj2.VerticalAlignment = Element.ALIGN_LEFT;
                cellj2.AddElement(new Paragraph(" 10.", normalFontBOLDSmall));

                PdfPCell cellj3 = new PdfPCell();
                cellj3.VerticalAlignment = Element.ALIGN_LEFT;
                cellj3.AddElement(new Paragraph(" A declaration and power of attorney on Form P3", normalFontBOLDSmall));
                cellj3.Border = 0;

                tablej.AddCell(cellj1);
                tablej.AddCell(cellj2);
                tablej.AddCell(cellj3);

                float[] widthsj = new float[] { 5f, 5f, 90f };
                tablej.SetWidths(widthsj);

                document.Add(tablej);
                //-------------
                PdfPTable tablek = new PdfPTable(3);
                tablek.WidthPercentage = 100;
                tablek.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellk1 = new PdfPCell();
                cellk1.VerticalAlignment = Element.ALIGN_LEFT;
                // Driven by the p26StatementLodged flag.
                if (pt1Object.p26StatementLodged)
                {
                    cellk1.AddElement(new Paragraph(" X", normalFontBOLDSmall));
                }
                else
                {
                    cellk1.AddElement(new Paragraph(" ", normalFontBOLDSmall));
                }

                PdfPCell cellk2 = new PdfPCell();
                cellk2.VerticalAlignment = Element.ALIGN_LEFT;
                cellk2.AddElement(new Paragraph(" 11.", normalFontBOLDSmall));

                PdfPCell cellk3 = new PdfPCell();
                cellk3.VerticalAlignment = Element.ALIGN_LEFT;
                cellk3.AddElement(new Paragraph(" Statement on the use of indigenous Biological Resource, Genetic Resource, Traditional Knowledge or Use on Form P26", normalFontBOLDSmall));
                cellk3.Border = 0;

                tablek.AddCell(cellk1);
                tablek.AddCell(cellk2);
                tablek.AddCell(cellk3);

                float[] widthsk = new float[] { 5f, 5f, 90f };
                tablek.SetWidths(widthsk);

                document.Add(tablek);
                //-------------
                PdfPTable tablel = new PdfPTable(3);
                tablel.WidthPercentage = 100;
                tablel.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell celll1 = new PdfPCell();
                celll1.VerticalAlignment = Element.ALIGN_LEFT;
                // Ticked only when requests are lodged and at least one of them is ANT or EOT.
                // Those two requests are covered by this row and are left out of the generic item
                // 14.
                if (pt1Object.p4RequestToRegistrarLodged)
                {
                    // Example: lodged requests containing only CLS leave this box blank, tick item
                    // 13 below and also bring in item 14.
                    if (cm.P4RequestExists(pt1Object.p4RequestToRegistrar, "ANT") || cm.P4RequestExists(pt1Object.p4RequestToRegistrar, "EOT"))
                    {
                        celll1.AddElement(new Paragraph(" X", normalFontBOLDSmall));
                    }
                    else
                    {
                        celll1.AddElement(new Paragraph(" ", normalFontBOLDSmall));
                    }
                }
                else
                {
                    celll1.AddElement(new Paragraph(" ", normalFontBOLDSmall));
                }

                PdfPCell celll2 = new PdfPCell();
                celll2.VerticalAlignment = Element.ALIGN_LEFT;
                celll2.AddElement(new Paragraph(" 12.", normalFontBOLDSmall));

                PdfPCell celll3 = new PdfPCell();
                celll3.VerticalAlignment = Element.ALIGN_LEFT;
                // The tick for item 12 depends only on whether ANT or EOT is among the lodged
                // requests.
                celll3.AddElement(new Paragraph(" Request(s) for ante-dating/delay of acceptance on Form P4", normalFontBOLDSmall));
                celll3.Border = 0;

                tablel.AddCell(celll1);
                tablel.AddCell(celll2);
                tablel.AddCell(celll3);

                float[] widthsl = new float[] { 5f, 5f, 90f };
                tablel.SetWidths(widthsl);

                document.Add(tablel);
                //-------------
                PdfPTable tablem = new PdfPTable(3);
                tablem.WidthPercentage = 100;
                tablem.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellm1 = new PdfPCell();
                cellm1.VerticalAlignment = Element.ALIGN_LEFT;
                // Ticked only when requests are lodged and one of them is CLS.
                if (pt1Object.p4RequestToRegistrarLodged)
                {
                    // CLS is checked on its own, separately from ANT and EOT, so one set of
                    // requests can tick both item 12 and item 13.
                    if (cm.P4RequestExists(pt1Object.p4RequestToRegistrar, "CLS"))
                    {
                        cellm1.AddElement(new Paragraph(" X", normalFontBOLDSmall));
                    }
                    else
                    {
                        cellm1.AddElement(new Paragraph(" ", normalFontBOLDSmall));
                    }
                }
                else
                {
                    cellm1.AddElement(new Paragraph(" ", normalFontBOLDSmall));
                }

                PdfPCell cellm2 = new PdfPCell();
                cellm2.VerticalAlignment = Element.ALIGN_LEFT;
                cellm2.AddElement(new Paragraph(" 13.", normalFontBOLDSmall));

                PdfPCell cellm3 = new PdfPCell();
                cellm3.VerticalAlignment = Element.ALIGN_LEFT;
                cellm3.AddElement(new Paragraph(" Request for classification on Form P4", normalFontBOLDSmall));
                cellm3.Border = 0;

                tablem.AddCell(cellm1);
                tablem.AddCell(cellm2);
                tablem.AddCell(cellm3);

                float[] widthsm = new float[] { 5f, 5f, 90f };
                tablem.SetWidths(widthsm);

                document.Add(tablem);
                //-------------
                int iterate = 13;
                // ANT and EOT requests are already shown as item 12, so the generic P4 row is
                // added only when neither of them is present.
                if (pt1Object.p4RequestToRegistrarLodged)
                {
                    // Example: lodged requests with only CLS pass this test and add item 14, while
                    // a set containing EOT does not. When p4RequestToRegistrarLodged is false,
                    // item 14 is never added.
                    if (!cm.P4RequestExists(pt1Object.p4RequestToRegistrar, "ANT") && !cm.P4RequestExists(pt1Object.p4RequestToRegistrar, "EOT"))
                    {
                        //first request 
                        iterate = 14;
                        PdfPTable tablen = new PdfPTable(3);
                        tablen.WidthPercentage = 100;
                        tablen.HorizontalAlignment = Element.ALIGN_LEFT;

                        PdfPCell celln1 = new PdfPCell();
                        celln1.VerticalAlignment = Element.ALIGN_LEFT;

                        // Item 14 is always ticked when it is printed, because it is only printed
                        // when requests were lodged.
                        celln1.AddElement(new Paragraph(" X", normalFontBOLDSmall));

                        PdfPCell celln2 = new PdfPCell();
                        celln2.VerticalAlignment = Element.ALIGN_LEFT;
                        celln2.AddElement(new Paragraph(" 14.", normalFontBOLDSmall));

                        PdfPCell celln3 = new PdfPCell();
                        celln3.VerticalAlignment = Element.ALIGN_LEFT;
                        celln3.AddElement(new Paragraph(" Request(s) on Form P4", normalFontBOLDSmall));
                        celln3.Border = 0;

                        tablen.AddCell(celln1);
                        tablen.AddCell(celln2);
                        tablen.AddCell(celln3);

                        float[] widthsn = new float[] { 5f, 5f, 90f };
                        tablen.SetWidths(widthsn);

                        document.Add(tablen);
                    }
                }
                // A null list from GetPatentAccompaningListP1P simply adds no extra rows. Every
                // row that is added is pre-ticked with "X".
                if (patentDocList != null)
                {
                    // Rows are added in the order GetPatentAccompaningListP1P returns them.
                    // Example: with iterate at 13 and no item 14, two entries become items 14 and
                    // 15. With item 14 present they become 15 and 16.
                    foreach (AccompaningDocListObject x in patentDocList)
                    {
                        // Incremented before use, so the first extra document takes the number
                        // after the last fixed or generic row.
                        iterate = iterate + 1;
                        PdfPTable table9 = new PdfPTable(3);
                        table9.WidthPercentage = 100;
                        table9.HorizontalAlignment = Element.ALIGN_LEFT;

                        PdfPCell cell91 = new PdfPCell();
                        cell91.VerticalAlignment = Element.ALIGN_LEFT;

                        cell91.AddElement(new Paragraph(" X", normalFontBOLDSmall));

                        PdfPCell cell92 = new PdfPCell();
                        cell92.VerticalAlignment = Element.ALIGN_LEFT;
                        // The counter is shared with the item-14 decision above, so the printed
                        // numbers carry on from whichever row came last, with no gap.
                        cell92.AddElement(new Paragraph(" " + iterate.ToString() + ".", normalFontBOLDSmall));

                        PdfPCell cell93 = new PdfPCell();
                        cell93.VerticalAlignment = Element.ALIGN_LEFT;
                        // Each description is printed as returned, with a leading space to match
                        // the fixed checklist rows.
                        cell93.AddElement(new Paragraph(" " + x.listDescription, normalFontBOLDSmall));
                        cell93.Border = 0;

                        table9.AddCell(cell91);
                        table9.AddCell(cell92);
                        table9.AddCell(cell93);

                        float[] widths9 = new float[] { 5f, 5f, 90f };
                        table9.SetWidths(widths9);

                        document.Add(table9);
                    }
                }
                document.Add(new Paragraph(" ", lineFont));
                //-----------------
                //ADDRESS FOR SERVICE
                PdfPTable table10 = new PdfPTable(2);
                table10.WidthPercentage = 100;
                table10.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell101 = new PdfPCell();
                cell101.VerticalAlignment = Element.ALIGN_LEFT;
                cell101.AddElement(new Paragraph(" 74", normalFontBOLDSmall));
                PdfPCell cell102 = new PdfPCell();
                cell102.VerticalAlignment = Element.ALIGN_LEFT;
                // The address text below comes from AddressToString. The same call fills the P2
                // and P4 address blocks, so all three match.
                cell102.AddElement(new Paragraph(" Address of Service:", normalFontBOLDSmall));

                table10.AddCell(cell101);
                table10.AddCell(cell102);

                // The same 5 : 95 split as the other P1 heading rows, so the "74" box lines up
                // under "71" and "54" above.
                float[] widths10 = new float[] { 5f, 95f };
                table10.SetWidths(widths10);

                document.Add(table10);

                //------------
                //ADDRESS FOR SERVICE
                PdfPTable table11 = new PdfPTable(1);
                table11.WidthPercentage = 100;
                table11.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell111 = new PdfPCell();
                cell111.VerticalAlignment = Element.ALIGN_LEFT;
                // The text AddressToString returns is printed in 7 pt and wraps inside the
                // full-width box.
                cell111.AddElement(new Phrase(cm.AddressToString(pt1Object.addressForService), normalFontBOLDSmall));

                table11.AddCell(cell111);
                document.Add(table11);
                //------------
                document.Add(new Paragraph(" ", lineFont));

                PdfPTable table117 = new PdfPTable(2);
                table117.WidthPercentage = 100;
                table117.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell1171 = new PdfPCell();
                cell1171.VerticalAlignment = Element.ALIGN_LEFT;
                // The run of spaces leaves room for a handwritten day. The cell is borderless, so
                // the text sits in open space beside the framed receipt box.
                cell1171.AddElement(new Paragraph(" Dated this             day of ", sectionIDFont));
                cell1171.Border = 0;

                PdfPCell cell1172 = new PdfPCell();
                cell1172.VerticalAlignment = Element.ALIGN_LEFT;
                // The right half is a framed cell titled RECEIVED. Together with the next row it
                // forms the area for the office stamp.
                para = new Paragraph("RECEIVED", normalFontBOLDSmall);
                para.Alignment = Element.ALIGN_CENTER;
                cell1172.AddElement(para);

                table117.AddCell(cell1171);
                table117.AddCell(cell1172);

                // Half the width goes to the date line and half to the receipt box.
                float[] widths117 = new float[] { 50f, 50f };
                table117.SetWidths(widths117);


                document.Add(table117);


                // A second two-column row with the same 50 : 50 split, so the "Official Date
                // Stamp" box sits directly under the RECEIVED box.
                PdfPTable table1178 = new PdfPTable(2);
                table1178.WidthPercentage = 100;
                table1178.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell11791 = new PdfPCell();
                cell11791.VerticalAlignment = Element.ALIGN_LEFT;
                cell11791.AddElement(new Paragraph(" ", normalFontBOLDSmall));
                cell11791.Border = 0;

                PdfPCell cell11792 = new PdfPCell();
                cell11792.VerticalAlignment = Element.ALIGN_LEFT;
                para = new Paragraph("Official Date Stamp", normalFontBOLDSmall);
                para.Alignment = Element.ALIGN_CENTER;
                cell11792.AddElement(para);

                table1178.AddCell(cell11791);
                table1178.AddCell(cell11792);

                float[] widths117b = new float[] { 50f, 50f };
                table1178.SetWidths(widths117b);

                document.Add(table1178);

                //------------
                //Applicant Signature
                PdfPTable table118 = new PdfPTable(2);
                table118.WidthPercentage = 100;
                table118.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell1181 = new PdfPCell();
                cell1181.VerticalAlignment = Element.ALIGN_LEFT;
                cell1181.AddElement(new Paragraph(" ", boldFont));
                // The applicant signs on the dotted line. The blank 9 pt paragraph above it leaves
                // room for the signature.
                cell1181.AddElement(new Paragraph(" ................................................................", normalFontBOLDSmall));
                // The leading spaces centre the caption roughly under the dotted line. Changing
                // the font or the line length would shift it.
                cell1181.AddElement(new Paragraph("                 Signature of Applicant(s)", normalFontBOLDSmall));
                cell1181.Border = 0;

                PdfPCell cell1182 = new PdfPCell();
                cell1182.VerticalAlignment = Element.ALIGN_LEFT;
                // A 3 pt spacer that lines the Registrar signature row up slightly higher than the
                // applicant signature row, which starts with a 9 pt blank line.
                cell1182.AddElement(new Paragraph("  ", lineFont));
                // The Registrar's dotted line is centred in the right half, opposite the
                // applicant's signature line.
                para = new Paragraph(".............................................", normalFontBOLDSmall);
                para.Alignment = Element.ALIGN_CENTER;
                cell1182.AddElement(para);
                para = new Paragraph("Registrar of Patents", normalFontBOLDSmall);
                para.Alignment = Element.ALIGN_CENTER;
                cell1182.AddElement(para);

                table118.AddCell(cell1181);
                table118.AddCell(cell1182);

                float[] widths118 = new float[] { 50f, 50f };
                table118.SetWidths(widths118);


                document.Add(table118);


                //Retained Section
                document.Add(new Paragraph("This is returned to the applicant's", normalFontBOLDSmall));
                // These two lines go straight into the document rather than into a table, so they
                // follow the signature block at the left margin.
                document.Add(new Paragraph("address for service as proof of lodging.", normalFontBOLDSmall));

                //PAGE 2
                //------------
                document.NewPage();
                // Starts the register page. The NewPage call just above ends page 1 even if the P1
                // content left room on it.
                PdfPTable tablea2 = new PdfPTable(1);
                tablea2.DefaultCell.Border = 0;
                tablea2.WidthPercentage = 100;
                tablea2.HorizontalAlignment = Element.ALIGN_CENTER;

                PdfPCell cella21 = new PdfPCell();
                cella21.VerticalAlignment = Element.ALIGN_CENTER;

                Paragraph paraa2 = new Paragraph("FORM P2", sectionIDFont);
                paraa2.Alignment = Element.ALIGN_RIGHT;
                cella21.AddElement(paraa2);
                cella21.Border = 0;
                cella21.HorizontalAlignment = Element.ALIGN_CENTER;

                tablea2.AddCell(cella21);
                document.Add(tablea2);

                //start
                PdfPTable tableb2 = new PdfPTable(3);
                tableb2.DefaultCell.Border = 0;
                tableb2.WidthPercentage = 100;
                tableb2.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellb21 = new PdfPCell();
                cellb21.VerticalAlignment = Element.ALIGN_CENTER;
                // The three title parts sit side by side in borderless cells, rather than stacked
                // as on P1.
                cellb21.AddElement(new Paragraph("REPUBLIC OF SOUTH AFRICA", normalFont));
                cellb21.Border = 0;

                PdfPCell cellb22 = new PdfPCell();
                cellb22.AddElement(new Paragraph("REGISTER OF PATENTS", normalFont));
                cellb22.VerticalAlignment = Element.ALIGN_CENTER;
                cellb22.Border = 0;

                PdfPCell cellb23 = new PdfPCell();
                cellb23.AddElement(new Paragraph("PATENTS ACT, 1978", normalFont));
                cellb23.VerticalAlignment = Element.ALIGN_CENTER;
                cellb23.Border = 0;

                tableb2.AddCell(cellb21);
                tableb2.AddCell(cellb22);
                tableb2.AddCell(cellb23);

                // Equal weights of 33 each. Only the ratio counts, so each title part gets a third
                // of the width.
                float[] widthsb2 = new float[] { 33f, 33f, 33f };
                tableb2.SetWidths(widthsb2);

                //////////////////////////
                PdfPTable tableb22 = new PdfPTable(1);
                // This border setting takes effect here, because AddCell with a nested table wraps
                // it in a cell copied from DefaultCell. The title row is therefore drawn without a
                // frame.
                tableb22.DefaultCell.Border = 0;
                tableb22.WidthPercentage = 100;
                tableb22.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellb24 = new PdfPCell();
                cellb24.VerticalAlignment = Element.ALIGN_CENTER;
                cellb24.FixedHeight = 35f;
                // The three-column header table is nested as a single cell of a one-column
                // borderless table, so the title row is added as one unit.
                tableb22.AddCell(tableb2);

                document.Add(tableb22);
                //////////////////////////
                PdfPTable tableb23 = new PdfPTable(3);
                // DefaultCell.Border is 0, but the three cells below are explicit PdfPCells with
                // their own default borders, so they print as framed boxes.
                tableb23.DefaultCell.Border = 0;
                tableb23.WidthPercentage = 100;
                tableb23.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellb25 = new PdfPCell();
                cellb25.VerticalAlignment = Element.ALIGN_CENTER;
                cellb25.AddElement(new Paragraph("Official application No.", normalFont));

                PdfPCell cellb26 = new PdfPCell();
                cellb26.AddElement(new Paragraph("Lodging date: Provisional", normalFont));
                cellb26.VerticalAlignment = Element.ALIGN_CENTER;

                PdfPCell cellb27 = new PdfPCell();
                cellb27.AddElement(new Paragraph("Acceptance date", normalFont));
                cellb27.VerticalAlignment = Element.ALIGN_CENTER;

                tableb23.AddCell(cellb25);
                tableb23.AddCell(cellb26);
                tableb23.AddCell(cellb27);

                float[] widthsb23 = new float[] { 33f, 33f, 33f };
                tableb23.SetWidths(widthsb23);

                document.Add(tableb23);
                //////////////////////////
                PdfPTable tableb24 = new PdfPTable(7);
                tableb24.DefaultCell.Border = 0;
                tableb24.WidthPercentage = 100;
                tableb24.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellb28 = new PdfPCell();
                cellb28.VerticalAlignment = Element.ALIGN_CENTER;
                // Fixed code labels and the "NONE" placeholder, matching the application-number
                // row on P1.
                cellb28.AddElement(new Paragraph("21", normalFont));

                PdfPCell cellb29 = new PdfPCell();
                cellb29.AddElement(new Paragraph("01", normalFont));
                cellb29.VerticalAlignment = Element.ALIGN_CENTER;

                PdfPCell cellb210 = new PdfPCell();
                cellb210.AddElement(new Paragraph("NONE", boldFontLarge));
                cellb210.VerticalAlignment = Element.ALIGN_CENTER;

                PdfPCell cellb211 = new PdfPCell();
                cellb211.AddElement(new Paragraph("22", normalFont));
                cellb211.VerticalAlignment = Element.ALIGN_CENTER;

                PdfPCell cellb212 = new PdfPCell();
                cellb212.AddElement(new Paragraph(" ", normalFont));
                cellb212.VerticalAlignment = Element.ALIGN_RIGHT;

                PdfPCell cellb213 = new PdfPCell();
                cellb213.AddElement(new Paragraph("47", normalFont));
                cellb213.VerticalAlignment = Element.ALIGN_RIGHT;

                PdfPCell cellb214 = new PdfPCell();
                // An empty paragraph leaves this value cell blank.
                cellb214.AddElement(new Paragraph("", normalFont));
                cellb214.VerticalAlignment = Element.ALIGN_RIGHT;

                tableb24.AddCell(cellb28);
                tableb24.AddCell(cellb29);
                tableb24.AddCell(cellb210);
                tableb24.AddCell(cellb211);
                tableb24.AddCell(cellb212);
                tableb24.AddCell(cellb213);
                tableb24.AddCell(cellb214);

                // Seven columns: the 21/01 code boxes and application number, then the 22 and 47
                // code boxes with their value cells. The widths are relative and sum to 99.
                float[] widthsb24 = new float[] { 3f, 3f, 27f, 3f, 30f, 3f, 30f };
                tableb24.SetWidths(widthsb24);

                document.Add(tableb24);
                //////////////
                PdfPTable tableb25 = new PdfPTable(3);
                tableb25.DefaultCell.Border = 0;
                tableb25.WidthPercentage = 100;
                tableb25.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellb215 = new PdfPCell();
                cellb215.VerticalAlignment = Element.ALIGN_CENTER;
                cellb215.AddElement(new Paragraph("International classification", normalFont));

                PdfPCell cellb216 = new PdfPCell();
                cellb216.AddElement(new Paragraph("Lodging date: Complete", normalFont));
                cellb216.VerticalAlignment = Element.ALIGN_CENTER;

                PdfPCell cellb217 = new PdfPCell();
                cellb217.AddElement(new Paragraph("Granted date", normalFont));
                cellb217.VerticalAlignment = Element.ALIGN_RIGHT;

                tableb25.AddCell(cellb215);
                tableb25.AddCell(cellb216);
                tableb25.AddCell(cellb217);

                float[] widthsb25 = new float[] { 33f, 33f, 33f };
                tableb23.SetWidths(widthsb25);

                document.Add(tableb25);
                //////////////
                PdfPTable tableb26 = new PdfPTable(6);
                tableb26.DefaultCell.Border = 0;
                tableb26.WidthPercentage = 100;
                tableb26.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellb218 = new PdfPCell();
                cellb218.VerticalAlignment = Element.ALIGN_CENTER;
                // A fixed "51" label. The value cell beside it holds the text FormatPTOIPC
                // returns.
                cellb218.AddElement(new Paragraph("51", normalFont));

                PdfPCell cellb219 = new PdfPCell();
                // FormatPTOIPC decides how the international classification appears; the stored
                // value is not printed directly.
                cellb219.AddElement(new Paragraph(cm.FormatPTOIPC(pt1Object.p2Register.internationalClassificationNumber), normalFont));
                cellb219.VerticalAlignment = Element.ALIGN_CENTER;

                PdfPCell cellb2110 = new PdfPCell();
                cellb2110.AddElement(new Paragraph("23", normalFont));
                cellb2110.VerticalAlignment = Element.ALIGN_RIGHT;

                PdfPCell cellb2111 = new PdfPCell();
                cellb2111.AddElement(new Paragraph(" ", normalFont));
                cellb2111.VerticalAlignment = Element.ALIGN_RIGHT;

                PdfPCell cellb2112 = new PdfPCell();
                cellb2112.AddElement(new Paragraph(" ", normalFont));
                cellb2112.VerticalAlignment = Element.ALIGN_RIGHT;

                PdfPCell cellb2113 = new PdfPCell();
                cellb2113.AddElement(new Paragraph(" ", normalFont));
                cellb2113.VerticalAlignment = Element.ALIGN_RIGHT;

                tableb26.AddCell(cellb218);
                tableb26.AddCell(cellb219);
                tableb26.AddCell(cellb2110);
                tableb26.AddCell(cellb2111);
                tableb26.AddCell(cellb2112);
                tableb26.AddCell(cellb2113);
                tableb26.AddCell(cellb214);

                float[] widthsb26 = new float[] { 3f, 30f, 3f, 30f, 3f, 30f };
                tableb26.SetWidths(widthsb26);

                document.Add(tableb26);

                ///////////////
                PdfPTable tableb27 = new PdfPTable(2);
                tableb27.DefaultCell.Border = 0;
                tableb27.WidthPercentage = 100;
                tableb27.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellb220 = new PdfPCell();
                cellb220.VerticalAlignment = Element.ALIGN_CENTER;
                cellb220.AddElement(new Paragraph("71", normalFont));

                PdfPCell cellb221 = new PdfPCell();
                cellb221.VerticalAlignment = Element.ALIGN_CENTER;
                cellb221.AddElement(new Paragraph("Full name(s) of applicant(s)/Patentee(s):", normalFont));

                tableb27.AddCell(cellb220);
                tableb27.AddCell(cellb221);

                // The 3 : 97 split is used for the two-column heading rows on this page (71, 72,
                // 54 and 74), so their code boxes line up.
                float[] widthsb27 = new float[] { 3f, 97f };
                tableb27.SetWidths(widthsb27);

                document.Add(tableb27);
                /////////////////
                PdfPTable tableb28 = new PdfPTable(1);
                tableb28.DefaultCell.Border = 0;
                tableb28.WidthPercentage = 100;
                tableb28.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellb222 = new PdfPCell();
                cellb222.VerticalAlignment = Element.ALIGN_CENTER;
                // Unlike P1, the register entry does not upper-case applicant text in either
                // branch.
                if (pt1Object.applicant.Length <= 2)
                {
                    for (int i = 0; i < pt1Object.applicant.Length; i++)
                    {
                        // Each applicant is printed through ApplicantAddressToString in array
                        // order, in 7 pt, with no change of case.
                        cellb222.AddElement(new Phrase(cm.ApplicantAddressToString(pt1Object.applicant[i]), normalFontBOLDSmall));
                    };
                }
                else
                {
                    for (int i = 0; i < pt1Object.applicant.Length; i++)
                    {
                        cellb222.AddElement(new Phrase(cm.ApplicantAddressToString(pt1Object.applicant[i]), normalFontBOLDSmall));
                    };
                }
                tableb28.AddCell(cellb222);

                document.Add(tableb28);
                /////////////////
                PdfPTable tableb29a = new PdfPTable(3);
                tableb29a.DefaultCell.Border = 0;
                tableb29a.WidthPercentage = 100;
                tableb29a.HorizontalAlignment = Element.ALIGN_RIGHT;

                PdfPCell cellb29a1 = new PdfPCell();
                cellb29a1.VerticalAlignment = Element.ALIGN_RIGHT;
                cellb29a1.AddElement(new Paragraph("71 ", normalFont));

                PdfPCell cellb29a2 = new PdfPCell();
                cellb29a2.AddElement(new Paragraph("Applicant substitued: ", normalFont));
                cellb29a2.VerticalAlignment = Element.ALIGN_RIGHT;

                PdfPCell cellb29a3 = new PdfPCell();
                cellb29a3.AddElement(new Paragraph("Date registrered", normalFont));
                cellb29a3.VerticalAlignment = Element.ALIGN_RIGHT;

                tableb29a.AddCell(cellb29a1);
                tableb29a.AddCell(cellb29a2);
                tableb29a.AddCell(cellb29a3);

                // 3 + 63 = 66, so the code and label columns together match the 66 : 33 split of
                // the table below, and the "Date registrered" column lines up over the dates.
                float[] widthsb29a = new float[] { 3f, 63f, 33f };
                tableb29a.SetWidths(widthsb29a);

                document.Add(tableb29a);

                PdfPTable tableb29b = new PdfPTable(2);
                tableb29b.DefaultCell.Border = 0;
                tableb29b.WidthPercentage = 100;

                PdfPCell cellb29b1 = new PdfPCell();
                cellb29b1.VerticalAlignment = Element.ALIGN_RIGHT;
                // Substituted applicants and their registration dates are printed in two parallel
                // cells: names on the left, dates from DateRegAppToString on the right. A null or
                // empty array leaves a single blank in each cell.
                if (pt1Object.p2Register.applicantSubstituted != null)
                {
                    if (pt1Object.p2Register.applicantSubstituted.Length > 0)
                    {
                        for (int i = 0; i < pt1Object.p2Register.applicantSubstituted.Length; i++)
                        {
                            // Each substituted applicant adds one Phrase here and one date Phrase
                            // in the next cell, both in array order, so the nth date belongs to
                            // the nth name.
                            cellb29b1.AddElement(new Phrase(cm.ApplicantAddressToString(pt1Object.p2Register.applicantSubstituted[i]), normalFontBOLDSmall));
                        };
                    }
                    else
                    {
                        // An empty array gets a blank paragraph, so the cell is not left without
                        // content.
                        cellb29b1.AddElement(new Paragraph(" ", normalFontBOLDSmall));
                    }
                }
                else
                {
                    cellb29b1.AddElement(new Paragraph(" ", normalFontBOLDSmall));
                }
                PdfPCell cellb29b2 = new PdfPCell();
                if (pt1Object.p2Register.applicantSubstituted != null)
                {
                    if (pt1Object.p2Register.applicantSubstituted.Length > 0)
                    {
                        for (int i = 0; i < pt1Object.p2Register.applicantSubstituted.Length; i++)
                        {
                            cellb29b2.AddElement(new Phrase(cm.DateRegAppToString(pt1Object.p2Register.applicantSubstituted[i]), normalFontBOLDSmall));
                        };
                    }
                    else
                    {
                        cellb29b2.AddElement(new Paragraph(" ", normalFontBOLDSmall));
                    }
                }
                else
                {
                    cellb29b2.AddElement(new Paragraph(" ", normalFontBOLDSmall));
                }
                cellb29b2.VerticalAlignment = Element.ALIGN_RIGHT;

                tableb29b.AddCell(cellb29b1);
                tableb29b.AddCell(cellb29b2);

                float[] widthsb29b = new float[] { 66f, 33f };
                tableb29b.SetWidths(widthsb29b);

                document.Add(tableb29b);

                PdfPTable tableb29c = new PdfPTable(3);
                tableb29c.DefaultCell.Border = 0;
                tableb29c.WidthPercentage = 100;
                tableb29c.HorizontalAlignment = Element.ALIGN_RIGHT;

                PdfPCell cellb29c1 = new PdfPCell();
                cellb29c1.VerticalAlignment = Element.ALIGN_RIGHT;
                cellb29c1.AddElement(new Paragraph("71 ", normalFont));

                PdfPCell cellb29c2 = new PdfPCell();
                cellb29c2.AddElement(new Paragraph("Assignee(s):", normalFont));
                cellb29c2.VerticalAlignment = Element.ALIGN_RIGHT;

                PdfPCell cellb29c3 = new PdfPCell();
                cellb29c3.AddElement(new Paragraph("Date registrered", normalFont));
                cellb29c3.VerticalAlignment = Element.ALIGN_RIGHT;

                tableb29c.AddCell(cellb29c1);
                tableb29c.AddCell(cellb29c2);
                tableb29c.AddCell(cellb29c3);

                // The same 3 : 63 : 33 split as the substituted-applicant header, matching the 66
                // : 33 table of assignees and dates below it.
                float[] widthsb29c = new float[] { 3f, 63f, 33f };
                tableb29c.SetWidths(widthsb29c);

                document.Add(tableb29c);



                PdfPTable tableb29d = new PdfPTable(2);
                tableb29d.DefaultCell.Border = 0;
                tableb29d.WidthPercentage = 100;

                PdfPCell cellb29d1 = new PdfPCell();
                cellb29d1.VerticalAlignment = Element.ALIGN_RIGHT;
                // Same two-cell layout as the substituted applicants, applied to assignees.
                if (pt1Object.p2Register.assignees != null)
                {
                    if (pt1Object.p2Register.assignees.Length > 0)
                    {
                        for (int i = 0; i < pt1Object.p2Register.assignees.Length; i++)
                        {
                            // Assignee entries are built with ApplicantAddressToString, the same
                            // call used for applicants and substituted applicants.
                            cellb29d1.AddElement(new Phrase(cm.ApplicantAddressToString(pt1Object.p2Register.assignees[i]), normalFontBOLDSmall));
                        };
                    }
                    else
                    {
                        cellb29d1.AddElement(new Paragraph(" ", normalFontBOLDSmall));
                    }
                }
                else
                {
                    cellb29d1.AddElement(new Paragraph(" ", normalFontBOLDSmall));
                }

                PdfPCell cellb29d2 = new PdfPCell();
                if (pt1Object.p2Register.assignees != null)
                {
                    if (pt1Object.p2Register.assignees.Length > 0)
                    {
                        for (int i = 0; i < pt1Object.p2Register.assignees.Length; i++)
                        {
                            cellb29d2.AddElement(new Phrase(cm.DateRegAppToString(pt1Object.p2Register.assignees[i]), normalFontBOLDSmall));
                        };
                    }
                    else
                    {
                        cellb29d2.AddElement(new Paragraph(" ", normalFontBOLDSmall));
                    }
                }
                else
                {
                    cellb29d2.AddElement(new Paragraph(" ", normalFontBOLDSmall));
                }
                cellb29d2.VerticalAlignment = Element.ALIGN_RIGHT;

                tableb29d.AddCell(cellb29d1);
                tableb29d.AddCell(cellb29d2);

                float[] widthsb29d = new float[] { 66f, 33f };
                tableb29d.SetWidths(widthsb29d);

                document.Add(tableb29d);

                //////////////
                PdfPTable tableb29 = new PdfPTable(2);
                tableb29.DefaultCell.Border = 0;
                tableb29.WidthPercentage = 100;
                tableb29.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellb220a = new PdfPCell();
                cellb220a.VerticalAlignment = Element.ALIGN_CENTER;
                cellb220a.AddElement(new Paragraph("72", normalFont));

                PdfPCell cellb221a = new PdfPCell();
                cellb221a.VerticalAlignment = Element.ALIGN_CENTER;
                cellb221a.AddElement(new Paragraph("Full name(s) of inventor(s): ", normalFont));

                tableb29.AddCell(cellb220a);
                tableb29.AddCell(cellb221a);

                float[] widthsb29 = new float[] { 3f, 97f };
                tableb29.SetWidths(widthsb29);

                document.Add(tableb29);

                ////////////
                PdfPTable tableb210 = new PdfPTable(1);
                tableb210.DefaultCell.Border = 0;
                tableb210.WidthPercentage = 100;
                tableb210.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellb222a = new PdfPCell();
                cellb222a.VerticalAlignment = Element.ALIGN_CENTER;
                // The inventors array must be non-null because its Length is read directly.
                if (pt1Object.p2Register.inventors.Length <= 2)
                {
                    for (int i = 0; i < pt1Object.p2Register.inventors.Length; i++)
                    {
                        // Inventors are printed in array order through InventorToString. An empty
                        // array leaves the cell with no text.
                        cellb222a.AddElement(new Phrase(cm.InventorToString(pt1Object.p2Register.inventors[i]), normalFontBOLDSmall));
                    };
                }
                else
                {
                    for (int i = 0; i < pt1Object.p2Register.inventors.Length; i++)
                    {
                        cellb222a.AddElement(new Phrase(cm.InventorToString(pt1Object.p2Register.inventors[i]), normalFontBOLDSmall));
                    };
                }
                tableb210.AddCell(cellb222a);

                document.Add(tableb210);

                //////////////
                PdfPTable tableb211 = new PdfPTable(4);
                tableb211.DefaultCell.Border = 0;
                tableb211.WidthPercentage = 100;
                tableb211.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellb223 = new PdfPCell();
                cellb223.VerticalAlignment = Element.ALIGN_CENTER;
                cellb223.AddElement(new Paragraph("Priority claimed: ", normalFont));

                PdfPCell cellb224 = new PdfPCell();
                cellb224.AddElement(new Paragraph("Country", normalFont));
                cellb224.VerticalAlignment = Element.ALIGN_CENTER;

                PdfPCell cellb225 = new PdfPCell();
                cellb225.AddElement(new Paragraph("Number ", normalFont));
                cellb225.VerticalAlignment = Element.ALIGN_RIGHT;

                PdfPCell cellb226 = new PdfPCell();
                cellb226.AddElement(new Paragraph("Date ", normalFont));
                cellb226.VerticalAlignment = Element.ALIGN_RIGHT;

                tableb211.AddCell(cellb223);
                tableb211.AddCell(cellb224);
                tableb211.AddCell(cellb225);
                tableb211.AddCell(cellb226);

                // Four equal quarters for the "Priority claimed" heading and its Country, Number
                // and Date labels.
                float[] widthsb211 = new float[] { 25f, 25f, 25f, 25f };
                tableb211.SetWidths(widthsb211);

                document.Add(tableb211);

                /////////////////
                PdfPTable tableb212 = new PdfPTable(7);
                tableb212.DefaultCell.Border = 0;
                tableb212.WidthPercentage = 100;
                tableb212.HorizontalAlignment = Element.ALIGN_LEFT;
                // Adds one seven-cell row per priority claim, showing country, number and date
                // after the 33, 31 and 32 code boxes. With no claims, a single blank row keeps the
                // table height. The widths are set on every pass to the same values.
                if (pt1Object.p2Register.priority != null && pt1Object.p2Register.priority.Length > 0)
                {
                    // Seven cells per claim fill exactly one row of the seven-column table, so two
                    // claims give two rows. Unlike P1, every claim is listed here in array order,
                    // not only the earliest.
                    for (int i = 0; i < pt1Object.p2Register.priority.Length; i++)
                    {
                        PdfPCell cellb227 = new PdfPCell();
                        cellb227.VerticalAlignment = Element.ALIGN_CENTER;
                        cellb227.AddElement(new Paragraph(" ", normalFont));

                        PdfPCell cellb228 = new PdfPCell();
                        cellb228.AddElement(new Paragraph("33", normalFont));
                        cellb228.VerticalAlignment = Element.ALIGN_CENTER;

                        PdfPCell cellb229 = new PdfPCell();
                        // Country and number are printed as stored. Only the date is reformatted.
                        cellb229.AddElement(new Paragraph(pt1Object.p2Register.priority[i].priorityCountry, normalFont));
                        cellb229.VerticalAlignment = Element.ALIGN_RIGHT;

                        PdfPCell cellb2210 = new PdfPCell();
                        cellb2210.AddElement(new Paragraph("31", normalFont));
                        cellb2210.VerticalAlignment = Element.ALIGN_RIGHT;

                        PdfPCell cellb2211 = new PdfPCell();
                        cellb2211.VerticalAlignment = Element.ALIGN_CENTER;
                        cellb2211.AddElement(new Paragraph(pt1Object.p2Register.priority[i].priorityNo, normalFont));

                        PdfPCell cellb2212 = new PdfPCell();
                        cellb2212.AddElement(new Paragraph("32", normalFont));
                        cellb2212.VerticalAlignment = Element.ALIGN_CENTER;

                        PdfPCell cellb2213 = new PdfPCell();
                        // Dates go through CustomizeDate here and in the P1 earliest-priority
                        // line, so both places show the same format.
                        cellb2213.AddElement(new Paragraph(cm.CustomizeDate(pt1Object.p2Register.priority[i].priorityDate), normalFont));
                        cellb2213.VerticalAlignment = Element.ALIGN_RIGHT;

                        tableb212.AddCell(cellb227);
                        tableb212.AddCell(cellb228);
                        tableb212.AddCell(cellb229);
                        tableb212.AddCell(cellb2210);
                        tableb212.AddCell(cellb2211);
                        tableb212.AddCell(cellb2212);
                        tableb212.AddCell(cellb2213);

                        float[] widthsb212 = new float[] { 25f, 3f, 22f, 3f, 22f, 3f, 22f };
                        tableb212.SetWidths(widthsb212);
                    };
                }
                else
                {
                    // A blank row with the same seven cells and widths, used when no priority is
                    // claimed.
                    PdfPCell cellb227 = new PdfPCell();
                    cellb227.VerticalAlignment = Element.ALIGN_CENTER;
                    cellb227.AddElement(new Paragraph(" ", normalFont));

                    PdfPCell cellb228 = new PdfPCell();
                    cellb228.AddElement(new Paragraph(" ", normalFont));
                    cellb228.VerticalAlignment = Element.ALIGN_CENTER;

                    PdfPCell cellb229 = new PdfPCell();
                    cellb229.AddElement(new Paragraph(" ", normalFont));
                    cellb229.VerticalAlignment = Element.ALIGN_RIGHT;

                    PdfPCell cellb2210 = new PdfPCell();
                    cellb2210.AddElement(new Paragraph(" ", normalFont));
                    cellb2210.VerticalAlignment = Element.ALIGN_RIGHT;

                    PdfPCell cellb2211 = new PdfPCell();
                    cellb2211.VerticalAlignment = Element.ALIGN_CENTER;
                    cellb2211.AddElement(new Paragraph(" ", normalFont));

                    PdfPCell cellb2212 = new PdfPCell();
                    cellb2212.AddElement(new Paragraph(" ", normalFont));
                    cellb2212.VerticalAlignment = Element.ALIGN_CENTER;

                    PdfPCell cellb2213 = new PdfPCell();
                    cellb2213.AddElement(new Paragraph(" ", normalFont));
                    cellb2213.VerticalAlignment = Element.ALIGN_RIGHT;

                    tableb212.AddCell(cellb227);
                    tableb212.AddCell(cellb228);
                    tableb212.AddCell(cellb229);
                    tableb212.AddCell(cellb2210);
                    tableb212.AddCell(cellb2211);
                    tableb212.AddCell(cellb2212);
                    tableb212.AddCell(cellb2213);

                    float[] widthsb212 = new float[] { 25f, 3f, 22f, 3f, 22f, 3f, 22f };
                    tableb212.SetWidths(widthsb212);
                }

                // Added once after the branch, so either all the claim rows or the single blank
                // row appear in one table.
                document.Add(tableb212);
                /////////////////////////////////
                PdfPTable tableb223 = new PdfPTable(1);
                tableb223.DefaultCell.Border = 0;
                tableb223.WidthPercentage = 100;
                tableb223.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellb2215 = new PdfPCell();
                cellb2215.VerticalAlignment = Element.ALIGN_CENTER;
                // A single blank row separates the priority table from the title section.
                cellb2215.AddElement(new Paragraph(" ", normalFont));

                tableb223.AddCell(cellb2215);
                float[] widthsb223 = new float[] { 100f };
                tableb223.SetWidths(widthsb223);

                document.Add(tableb223);
                /////////////////////////////
                PdfPTable tableb214 = new PdfPTable(2);
                tableb214.DefaultCell.Border = 0;
                tableb214.WidthPercentage = 100;
                tableb214.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellb2216 = new PdfPCell();
                cellb2216.VerticalAlignment = Element.ALIGN_CENTER;
                cellb2216.AddElement(new Paragraph("54", normalFont));

                PdfPCell cellb2217 = new PdfPCell();
                cellb2217.VerticalAlignment = Element.ALIGN_CENTER;
                cellb2217.AddElement(new Paragraph("Title of invention", normalFont));

                tableb214.AddCell(cellb2216);
                tableb214.AddCell(cellb2217);

                float[] widthsb214 = new float[] { 3f, 97f };
                tableb214.SetWidths(widthsb214);

                document.Add(tableb214);
                /////////////////////
                PdfPTable tableb215 = new PdfPTable(1);
                tableb215.DefaultCell.Border = 0;
                tableb215.WidthPercentage = 100;
                tableb215.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellb2218 = new PdfPCell();
                cellb2218.VerticalAlignment = Element.ALIGN_CENTER;
                // The title repeats the P1 value, here in 8 pt regular Helvetica instead of 7 pt.
                cellb2218.AddElement(new Paragraph(pt1Object.patentTitle, normalFont));

                tableb215.AddCell(cellb2218);
                float[] widthsb215 = new float[] { 100f };
                tableb215.SetWidths(widthsb215);

                document.Add(tableb215);
                /////////////////////////////
                PdfPTable tableb216 = new PdfPTable(1);
                tableb216.DefaultCell.Border = 0;
                tableb216.WidthPercentage = 100;
                tableb216.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellb2219 = new PdfPCell();
                cellb2219.VerticalAlignment = Element.ALIGN_CENTER;
                cellb2219.AddElement(new Paragraph(" ", normalFont));

                tableb216.AddCell(cellb2219);

                document.Add(tableb216);
                /////////////////////////////
                PdfPTable tableb217 = new PdfPTable(1);
                tableb217.DefaultCell.Border = 0;
                tableb217.WidthPercentage = 100;
                tableb217.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellb2220 = new PdfPCell();
                cellb2220.VerticalAlignment = Element.ALIGN_CENTER;
                cellb2220.AddElement(new Paragraph("Address of applicant(s)/patentee(s):", normalFont));

                tableb217.AddCell(cellb2220);
                float[] widthsb217 = new float[] { 100f };
                tableb217.SetWidths(widthsb217);

                document.Add(tableb217);

                /////////////////////////////
                PdfPTable tableb218 = new PdfPTable(1);
                tableb218.DefaultCell.Border = 0;
                tableb218.WidthPercentage = 100;
                tableb218.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellb2221 = new PdfPCell();
                cellb2221.VerticalAlignment = Element.ALIGN_CENTER;

                if (pt1Object.applicant.Length <= 2)
                {
                    for (int i = 0; i < pt1Object.applicant.Length; i++)
                    {
                        // Built with ApplicantNoNameToString rather than ApplicantAddressToString,
                        // so this address block comes from a different call than the applicant
                        // section above.
                        cellb2221.AddElement(new Phrase(cm.ApplicantNoNameToString(pt1Object.applicant[i]), normalFontBOLDSmall));
                    };
                }
                else
                {
                    for (int i = 0; i < pt1Object.applicant.Length; i++)
                    {
                        cellb2221.AddElement(new Phrase(cm.ApplicantNoNameToString(pt1Object.applicant[i]), normalFontBOLDSmall));
                    };
                }
                tableb218.AddCell(cellb2221);

                document.Add(tableb218);

                ///////////////////////
                PdfPTable tableb219 = new PdfPTable(2);
                tableb219.DefaultCell.Border = 0;
                tableb219.WidthPercentage = 100;
                tableb219.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellb2222 = new PdfPCell();
                cellb2222.VerticalAlignment = Element.ALIGN_CENTER;
                cellb2222.AddElement(new Paragraph("74", normalFont));

                PdfPCell cellb2223 = new PdfPCell();
                cellb2223.VerticalAlignment = Element.ALIGN_CENTER;
                cellb2223.AddElement(new Paragraph("Address for service", normalFont));

                tableb219.AddCell(cellb2222);
                tableb219.AddCell(cellb2223);

                float[] widthsb219 = new float[] { 3f, 97f };
                tableb219.SetWidths(widthsb219);

                document.Add(tableb219);
                ///////////////
                PdfPTable tableb220 = new PdfPTable(1);
                tableb220.DefaultCell.Border = 0;
                tableb220.WidthPercentage = 100;
                tableb220.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellb2224 = new PdfPCell();
                cellb2224.VerticalAlignment = Element.ALIGN_CENTER;
                // The same AddressToString call as on P1. The reference line follows in the same
                // cell.
                cellb2224.AddElement(new Paragraph(cm.AddressToString(pt1Object.addressForService), normalFont));
                // The agent reference from P1 is repeated under the address for service.
                cellb2224.AddElement(new Paragraph("Reference No. " + pt1Object.uniqueReference, normalFont));
                tableb220.AddCell(cellb2224);

                document.Add(tableb220);

                ////////////////
                PdfPTable tableb221 = new PdfPTable(3);
                tableb221.DefaultCell.Border = 0;
                tableb221.WidthPercentage = 100;
                tableb221.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellb2225 = new PdfPCell();
                cellb2225.VerticalAlignment = Element.ALIGN_CENTER;
                cellb2225.AddElement(new Paragraph("61", normalFont));

                PdfPCell cellb2226 = new PdfPCell();
                cellb2226.VerticalAlignment = Element.ALIGN_CENTER;
                cellb2226.AddElement(new Paragraph("Patent of addition No.", normalFont));

                PdfPCell cellb2227 = new PdfPCell();
                cellb2227.VerticalAlignment = Element.ALIGN_CENTER;
                cellb2227.AddElement(new Paragraph("Date of any change", normalFont));

                tableb221.AddCell(cellb2225);
                tableb221.AddCell(cellb2226);
                tableb221.AddCell(cellb2227);

                // 3 + 43 = 46, matching the 46 : 54 split of the value row below, so the number
                // sits under its label and the date sits under "Date of any change".
                float[] widthsb221 = new float[] { 3f, 43f, 54f };
                tableb221.SetWidths(widthsb221);

                document.Add(tableb221);
                ////////////
                PdfPTable tableb222 = new PdfPTable(2);
                tableb222.DefaultCell.Border = 0;
                tableb222.WidthPercentage = 100;

                PdfPCell cellb2228 = new PdfPCell();
                cellb2228.VerticalAlignment = Element.ALIGN_RIGHT;
                // The patent-of-addition number is printed in bold only when it is not an empty
                // string.
                if (pt1Object.p2Register.additionToPatentNo != "")
                {
                    // Example: a value such as "12345" prints in bold 8 pt here and lets the date
                    // check below run. The empty string leaves both cells blank.
                    cellb2228.AddElement(new Paragraph(pt1Object.p2Register.additionToPatentNo, normalFontBold));
                }
                else
                {
                    cellb2228.AddElement(new Paragraph(" ", normalFont));
                }
                PdfPCell cellb2229 = new PdfPCell();
                if (pt1Object.p2Register.additionToPatentNo != "")
                {
                    // The date of any change is shown only when there is a patent-of-addition
                    // number and ValidDisplayDate accepts the stored date. Otherwise the cell
                    // stays blank.
                    if (ValidDisplayDate(pt1Object.p2Register.dateOfAnyChange))
                    {
                        cellb2229.AddElement(new Paragraph(cm.CustomizeDate(pt1Object.p2Register.dateOfAnyChange), normalFont));
                    }
                    else
                    {
                        // An invalid date leaves this cell blank even though the number is printed
                        // beside it.
                        cellb2229.AddElement(new Paragraph(" ", normalFont));
                    }
                }
                else
                {
                    cellb2229.AddElement(new Paragraph(" ", normalFont));
                }
                cellb2229.VerticalAlignment = Element.ALIGN_RIGHT;

                tableb222.AddCell(cellb2228);
                tableb222.AddCell(cellb2229);

                float[] widthsb222 = new float[] { 46f, 54f };
                tableb222.SetWidths(widthsb222);

                document.Add(tableb222);

                /////////
                /////////
                PdfPTable tableb2a21 = new PdfPTable(2);
                tableb2a21.DefaultCell.Border = 0;
                tableb2a21.WidthPercentage = 100;
                tableb2a21.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellb2a2 = new PdfPCell();
                cellb2a2.VerticalAlignment = Element.ALIGN_RIGHT;
                cellb2a2.AddElement(new Paragraph("Fresh application based on.", normalFont));

                PdfPCell cellb2a3 = new PdfPCell();
                cellb2a3.AddElement(new Paragraph("Date of any change ", normalFont));
                cellb2a3.VerticalAlignment = Element.ALIGN_RIGHT;

                tableb2a21.AddCell(cellb2a2);
                tableb2a21.AddCell(cellb2a3);
                // The same 46 : 54 split as the patent-of-addition rows, so both blocks line up in
                // the same two columns.
                float[] widthsb2a21 = new float[] { 46f, 54f };
                tableb2a21.SetWidths(widthsb2a21);

                document.Add(tableb2a21);


                PdfPTable tableb2a22 = new PdfPTable(2);
                tableb2a22.DefaultCell.Border = 0;
                tableb2a22.WidthPercentage = 100;
                PdfPCell cellb2a4 = new PdfPCell();
                cellb2a4.VerticalAlignment = Element.ALIGN_RIGHT;
                // The fresh-application block follows the same rules as the patent-of-addition
                // block and uses the same dateOfAnyChange value.
                if (pt1Object.p2Register.freshApplicationBasedOn != "")
                {
                    cellb2a4.AddElement(new Paragraph(pt1Object.p2Register.freshApplicationBasedOn, normalFontBold));
                }
                else
                {
                    cellb2a4.AddElement(new Paragraph(" ", normalFont));
                }
                PdfPCell cellb2a5 = new PdfPCell();
                cellb2a5.VerticalAlignment = Element.ALIGN_RIGHT;
                if (pt1Object.p2Register.freshApplicationBasedOn != "")
                {
                    // Both the patent-of-addition and the fresh-application blocks read
                    // dateOfAnyChange, so when both numbers are set the same date prints twice.
                    if (ValidDisplayDate(pt1Object.p2Register.dateOfAnyChange))
                    {
                        cellb2a5.AddElement(new Paragraph(cm.CustomizeDate(pt1Object.p2Register.dateOfAnyChange), normalFont));
                    }
                    else
                    {
                        cellb2a5.AddElement(new Paragraph(" ", normalFont));
                    }
                }
                else
                {
                    cellb2a5.AddElement(new Paragraph(" ", normalFont));
                }

                tableb2a22.AddCell(cellb2a4);
                tableb2a22.AddCell(cellb2a5);

                float[] widthsb2a22 = new float[] { 46f, 54f };
                tableb2a22.SetWidths(widthsb2a22);

                // The register page ends here. The request pages below are added only when the
                // lodged-request conditions hold.
                document.Add(tableb2a22);
                //PAGE 3
                //------
                if (pt1Object.p4RequestToRegistrarLodged)
                {
                    // The lodged flag is checked first, so a filled request object is ignored
                    // while the flag is false.
                    if (pt1Object.p4RequestToRegistrar != null)
                    {
                        if (pt1Object.p4RequestToRegistrar.transactionDetails != null)
                        {
                            // Adds one Form P4 page per transaction detail. This happens only when
                            // requests are flagged as lodged and both p4RequestToRegistrar and its
                            // transactionDetails array are non-null. An empty array adds no pages.
                            for (int j = 0; j < pt1Object.p4RequestToRegistrar.transactionDetails.Length; j++)
                            {
                                // Starts each request on its own page, so N requests give N P4
                                // pages after the P2 page.
                                document.NewPage();
                                PdfPTable tablep1Section1Arr0 = new PdfPTable(1);
                                tablep1Section1Arr0.DefaultCell.Border = 0;
                                tablep1Section1Arr0.WidthPercentage = 100;
                                tablep1Section1Arr0.HorizontalAlignment = Element.ALIGN_CENTER;

                                PdfPCell cellp1Section1Arr0Cell = new PdfPCell();
                                cellp1Section1Arr0Cell.VerticalAlignment = Element.ALIGN_CENTER;

                                // A right-aligned form label followed by centred title lines, like
                                // the P1 header but in 8 pt.
                                Paragraph paraP1Section1Arr0Cell = new Paragraph("P4", normalFont);
                                paraP1Section1Arr0Cell.Alignment = Element.ALIGN_RIGHT;
                                cellp1Section1Arr0Cell.AddElement(paraP1Section1Arr0Cell);
                                Paragraph paraP1Section12Arr0Cell = new Paragraph("REPUBLIC OF SOUTH AFRICA", normalFont);
                                paraP1Section12Arr0Cell.Alignment = Element.ALIGN_CENTER;
                                cellp1Section1Arr0Cell.AddElement(paraP1Section12Arr0Cell);
                                Paragraph paraP1Section13Arr0Cell = new Paragraph("PATENTS ACT, 1978", normalFont);
                                paraP1Section13Arr0Cell.Alignment = Element.ALIGN_CENTER;
                                cellp1Section1Arr0Cell.AddElement(paraP1Section13Arr0Cell);
                                Paragraph paraP1Section14Arr0Cell = new Paragraph("APPLICATION OR REQUEST TO THE REGISTRAR", sectionIDFontBold);
                                paraP1Section14Arr0Cell.Alignment = Element.ALIGN_CENTER;
                                cellp1Section1Arr0Cell.AddElement(paraP1Section14Arr0Cell);
                                Paragraph paraP1Section15Arr0Cell = new Paragraph("(REGULATION 39)", sectionIDFontBold);
                                paraP1Section15Arr0Cell.Alignment = Element.ALIGN_CENTER;
                                cellp1Section1Arr0Cell.AddElement(paraP1Section15Arr0Cell);
                                cellp1Section1Arr0Cell.Border = 0;
                                cellp1Section1Arr0Cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                tablep1Section1Arr0.AddCell(cellp1Section1Arr0Cell);

                                document.Add(tablep1Section1Arr0);
                                // This paragraph uses the default font, so the gap under the P4
                                // heading is larger than the 3 pt spacers on P1.
                                document.Add(new Paragraph(" "));
                                //PAGE SECTION 2
                                //---------------------
                                //Section 2a
                                //----------
                                PdfPTable tablep1Section2Arr0 = new PdfPTable(3);
                                tablep1Section2Arr0.DefaultCell.Border = 0;
                                // Most request-page tables use 90% of the width and are
                                // left-aligned, which leaves a margin on the right that the P1
                                // tables do not have.
                                tablep1Section2Arr0.WidthPercentage = 90;
                                tablep1Section2Arr0.HorizontalAlignment = Element.ALIGN_LEFT;

                                PdfPCell cellp1Section2Arr0Cell1 = new PdfPCell();
                                cellp1Section2Arr0Cell1.VerticalAlignment = Element.ALIGN_LEFT;
                                cellp1Section2Arr0Cell1.AddElement(new Paragraph("OFFICIAL APPLICATION NO.", normalFont));

                                PdfPCell cellp1Section2Arr0Cell2 = new PdfPCell();
                                cellp1Section2Arr0Cell2.VerticalAlignment = Element.ALIGN_LEFT;
                                cellp1Section2Arr0Cell2.AddElement(new Paragraph(" ", normalFont));
                                cellp1Section2Arr0Cell2.Border = 0;

                                PdfPCell cellp1Section2Arr0Cell3 = new PdfPCell();
                                cellp1Section2Arr0Cell3.VerticalAlignment = Element.ALIGN_LEFT;
                                cellp1Section2Arr0Cell3.AddElement(new Paragraph("AGENT REFERENCE", normalFont));

                                tablep1Section2Arr0.AddCell(cellp1Section2Arr0Cell1);
                                tablep1Section2Arr0.AddCell(cellp1Section2Arr0Cell2);
                                tablep1Section2Arr0.AddCell(cellp1Section2Arr0Cell3);

                                // Equal thirds of the 90% table. The middle cell is borderless and
                                // separates the two labelled boxes.
                                float[] widthsp1Section2Arr0 = new float[] { 30f, 30f, 30f };
                                tablep1Section2Arr0.SetWidths(widthsp1Section2Arr0);

                                document.Add(tablep1Section2Arr0);
                                //---------------------
                                //Section 2b
                                //------------
                                PdfPTable tablep1Section23Arr0 = new PdfPTable(5);
                                tablep1Section23Arr0.DefaultCell.Border = 0;
                                tablep1Section23Arr0.WidthPercentage = 90;
                                tablep1Section23Arr0.HorizontalAlignment = Element.ALIGN_LEFT;

                                PdfPCell cellp1Section23Arr01 = new PdfPCell();
                                cellp1Section23Arr01.VerticalAlignment = Element.ALIGN_LEFT;
                                cellp1Section23Arr01.AddElement(new Paragraph(" 21", normalFont));

                                PdfPCell cellp1Section23Arr02 = new PdfPCell();
                                cellp1Section23Arr02.VerticalAlignment = Element.ALIGN_LEFT;
                                cellp1Section23Arr02.AddElement(new Paragraph(" 01", normalFont));

                                PdfPCell cellp1Section23Arr03 = new PdfPCell();
                                cellp1Section23Arr03.VerticalAlignment = Element.ALIGN_LEFT;
                                // The same fixed "NONE" placeholder as on the other two forms.
                                cellp1Section23Arr03.AddElement(new Paragraph("NONE", boldFontLarge));

                                PdfPCell cellp1Section23Arr04 = new PdfPCell();
                                cellp1Section23Arr04.VerticalAlignment = Element.ALIGN_LEFT;
                                cellp1Section23Arr04.AddElement(new Paragraph(" ", normalFont));
                                cellp1Section23Arr04.Border = 0;

                                PdfPCell cellp1Section23Arr05 = new PdfPCell();
                                cellp1Section23Arr05.VerticalAlignment = Element.ALIGN_LEFT;
                                // The agent reference is the same uniqueReference shown on P1 and
                                // the register page, here in 8 pt.
                                cellp1Section23Arr05.AddElement(new Paragraph(pt1Object.uniqueReference, normalFont));

                                tablep1Section23Arr0.AddCell(cellp1Section23Arr01);
                                tablep1Section23Arr0.AddCell(cellp1Section23Arr02);
                                tablep1Section23Arr0.AddCell(cellp1Section23Arr03);
                                tablep1Section23Arr0.AddCell(cellp1Section23Arr04);
                                tablep1Section23Arr0.AddCell(cellp1Section23Arr05);

                                // Example: 5 + 5 + 20 + 30 = 60 of 90, so the reference box starts
                                // where the AGENT REFERENCE label starts in the 30 : 30 : 30 row
                                // above.
                                float[] widthsp1Section23Arr0 = new float[] { 5f, 5f, 20f, 30f, 30f };
                                tablep1Section23Arr0.SetWidths(widthsp1Section23Arr0);

                                document.Add(tablep1Section23Arr0);
                                // A default-size blank paragraph separates the number row from the
                                // "IN THE NAME OF" box.
                                document.Add(new Paragraph(" "));
                                PdfPTable tablep1Section232Arr0 = new PdfPTable(1);
                                tablep1Section232Arr0.DefaultCell.Border = 0;
                                // Only 35% wide, so this label box is narrower than the applicant
                                // box under it.
                                tablep1Section232Arr0.WidthPercentage = 35;
                                tablep1Section232Arr0.HorizontalAlignment = Element.ALIGN_LEFT;

                                PdfPCell cellp1Section232Arr0Cell = new PdfPCell();
                                cellp1Section232Arr0Cell.VerticalAlignment = Element.ALIGN_LEFT;
                                cellp1Section232Arr0Cell.AddElement(new Paragraph("IN THE NAME OF:", normalFont));
                                tablep1Section232Arr0.AddCell(cellp1Section232Arr0Cell);

                                document.Add(tablep1Section232Arr0);
                                PdfPTable tablep1Section31Arr0 = new PdfPTable(2);
                                tablep1Section31Arr0.DefaultCell.Border = 0;
                                tablep1Section31Arr0.WidthPercentage = 90;
                                tablep1Section31Arr0.HorizontalAlignment = Element.ALIGN_LEFT;

                                PdfPCell cellp1Section31Arr01 = new PdfPCell();
                                // ALIGN_MIDDLE centres the code label vertically beside the list
                                // of applicant names, which can be several lines tall.
                                cellp1Section31Arr01.VerticalAlignment = Element.ALIGN_MIDDLE;
                                cellp1Section31Arr01.AddElement(new Paragraph("71", normalFont));
                                PdfPCell cellp1Section31Arr02 = new PdfPCell();
                                cellp1Section31Arr02.VerticalAlignment = Element.ALIGN_LEFT;
                                // Only names are printed on the P4 pages, with no addresses. The
                                // applicant array must be non-null because its Length is read.
                                for (int i = 0; i < pt1Object.applicant.Length; i++)
                                {
                                    cellp1Section31Arr02.AddElement(new Phrase(cm.ApplicantNameToString(pt1Object.applicant[i]), normalFont));
                                }

                                tablep1Section31Arr0.AddCell(cellp1Section31Arr01);
                                tablep1Section31Arr0.AddCell(cellp1Section31Arr02);

                                // The 4 : 86 split gives the code box about 4.4% of the table
                                // width.
                                float[] widthsp1Section31Arr0 = new float[] { 4f, 86f };
                                tablep1Section31Arr0.SetWidths(widthsp1Section31Arr0);

                                document.Add(tablep1Section31Arr0);
                                document.Add(new Paragraph(" "));
                                // A 3 pt spacer after the 12 pt blank line adds a little more room
                                // before the request box.
                                document.Add(new Paragraph(" ", lineFont));
                                PdfPTable tablep1Section32Arr0 = new PdfPTable(1);
                                tablep1Section32Arr0.DefaultCell.Border = 0;
                                tablep1Section32Arr0.WidthPercentage = 90;
                                tablep1Section32Arr0.HorizontalAlignment = Element.ALIGN_LEFT;

                                PdfPCell cellp1Section32Arr0Cell1 = new PdfPCell();
                                cellp1Section32Arr0Cell1.VerticalAlignment = Element.ALIGN_LEFT;
                                // The section and regulation values are inserted exactly as
                                // stored. Null values become empty text because of string
                                // concatenation.
                                cellp1Section32Arr0Cell1.AddElement(new Paragraph("In terms of the following section(s) " + pt1Object.p4RequestToRegistrar.transactionDetails[j].section + " of the Act and/or regulation(s) " + pt1Object.p4RequestToRegistrar.transactionDetails[j].regulation + " of the Patent Regulations, the applicant hereby request the following:", normalFont));
                                cellp1Section32Arr0Cell1.AddElement(new Paragraph(" ", normalFont));
                                // The free-text description of request j is printed between two
                                // blank lines, in the same box as the section and regulation
                                // sentence.
                                cellp1Section32Arr0Cell1.AddElement(new Paragraph(pt1Object.p4RequestToRegistrar.transactionDetails[j].transDescription, normalFont));
                                cellp1Section32Arr0Cell1.AddElement(new Paragraph(" ", normalFont));
                                tablep1Section32Arr0.AddCell(cellp1Section32Arr0Cell1);

                                document.Add(tablep1Section32Arr0);
                                document.Add(new Paragraph(" ", normalFont));
                                PdfPTable tablep1Section5Arr0 = new PdfPTable(1);
                                tablep1Section5Arr0.DefaultCell.Border = 0;
                                tablep1Section5Arr0.WidthPercentage = 90;
                                tablep1Section5Arr0.HorizontalAlignment = Element.ALIGN_LEFT;

                                PdfPCell cellp1Section5Arr0Cell1 = new PdfPCell();
                                cellp1Section5Arr0Cell1.VerticalAlignment = Element.ALIGN_LEFT;
                                cellp1Section5Arr0Cell1.AddElement(new Paragraph("Documents, if any, lodged in support of the request:", normalFont));

                                tablep1Section5Arr0.AddCell(cellp1Section5Arr0Cell1);

                                document.Add(tablep1Section5Arr0);
                                // Supporting documents are numbered from 1 for each request. A
                                // null or empty attachment array prints a single "N/A" row
                                // instead.
                                if (pt1Object.p4RequestToRegistrar.transactionDetails[j].recAttachments != null)
                                {
                                    if (pt1Object.p4RequestToRegistrar.transactionDetails[j].recAttachments.Length > 0)
                                    {
                                        for (int i = 0; i < pt1Object.p4RequestToRegistrar.transactionDetails[j].recAttachments.Length; i++)
                                        {
                                            // Each attachment gets its own two-column table, so
                                            // every entry has its own framed number and
                                            // description row.
                                            PdfPTable tablep1Section51Arr0 = new PdfPTable(2);
                                            tablep1Section51Arr0.DefaultCell.Border = 0;
                                            tablep1Section51Arr0.WidthPercentage = 90;
                                            tablep1Section51Arr0.HorizontalAlignment = Element.ALIGN_LEFT;

                                            PdfPCell cellp1Section51Arr0Cell1 = new PdfPCell();
                                            cellp1Section51Arr0Cell1.VerticalAlignment = Element.ALIGN_LEFT;
                                            // Uses i + 1 so the list shown on the form starts at 1
                                            // rather than 0.
                                            cellp1Section51Arr0Cell1.AddElement(new Paragraph((i + 1).ToString() + ".", normalFont));

                                            PdfPCell cellp1Section51Arr0Cell2 = new PdfPCell();
                                            cellp1Section51Arr0Cell2.VerticalAlignment = Element.ALIGN_LEFT;
                                            // Example: two attachments print rows "1." and "2."
                                            // with their fileDescription values, in array order.
                                            cellp1Section51Arr0Cell2.AddElement(new Paragraph(pt1Object.p4RequestToRegistrar.transactionDetails[j].recAttachments[i].fileDescription, normalFont));

                                            tablep1Section51Arr0.AddCell(cellp1Section51Arr0Cell1);
                                            tablep1Section51Arr0.AddCell(cellp1Section51Arr0Cell2);

                                            // A 5 : 85 split of the 90% table: the number box is
                                            // narrow and the description takes the rest.
                                            float[] widthsp1Section51Arr0 = new float[] { 5f, 85f };
                                            tablep1Section51Arr0.SetWidths(widthsp1Section51Arr0);

                                            document.Add(tablep1Section51Arr0);
                                        }
                                    }
                                    else
                                    {
                                        // An empty attachment array prints a single N/A row in a
                                        // one-column table.
                                        PdfPTable tablep1Section51Arr01 = new PdfPTable(1);
                                        tablep1Section51Arr01.DefaultCell.Border = 0;
                                        tablep1Section51Arr01.WidthPercentage = 90;
                                        tablep1Section51Arr01.HorizontalAlignment = Element.ALIGN_LEFT;

                                        PdfPCell celltablep1Section51Arr0Cell1 = new PdfPCell();
                                        celltablep1Section51Arr0Cell1.VerticalAlignment = Element.ALIGN_LEFT;
                                        celltablep1Section51Arr0Cell1.AddElement(new Paragraph(" N/A ", normalFont));

                                        tablep1Section51Arr01.AddCell(celltablep1Section51Arr0Cell1);

                                        document.Add(tablep1Section51Arr01);

                                    }
                                }
                                else
                                {
                                    // A null attachment array prints the same single N/A row as an
                                    // empty one.
                                    PdfPTable tablep1Section51Arr01 = new PdfPTable(1);
                                    tablep1Section51Arr01.DefaultCell.Border = 0;
                                    tablep1Section51Arr01.WidthPercentage = 90;
                                    tablep1Section51Arr01.HorizontalAlignment = Element.ALIGN_LEFT;

                                    PdfPCell celltablep1Section51Arr0Cell1 = new PdfPCell();
                                    celltablep1Section51Arr0Cell1.VerticalAlignment = Element.ALIGN_LEFT;
                                    celltablep1Section51Arr0Cell1.AddElement(new Paragraph(" N/A ", normalFont));

                                    tablep1Section51Arr01.AddCell(celltablep1Section51Arr0Cell1);

                                    document.Add(tablep1Section51Arr01);

                                }
                                //Section 8
                                //Section 8a
                                PdfPTable tablep1Section6Arr0 = new PdfPTable(1);
                                tablep1Section6Arr0.DefaultCell.Border = 0;
                                // 70% wide, and its one cell is borderless, so the heading appears
                                // as plain text above the address row.
                                tablep1Section6Arr0.WidthPercentage = 70;
                                tablep1Section6Arr0.HorizontalAlignment = Element.ALIGN_LEFT;

                                PdfPCell cellp1Section6Arr0Cell1 = new PdfPCell();
                                cellp1Section6Arr0Cell1.VerticalAlignment = Element.ALIGN_LEFT;
                                cellp1Section6Arr0Cell1.AddElement(new Paragraph("ADDRESS FOR SERVICE", normalFont));
                                cellp1Section6Arr0Cell1.Border = 0;

                                tablep1Section6Arr0.AddCell(cellp1Section6Arr0Cell1);
                                float[] widthsp1Section6Arr0 = new float[] { 70f };
                                tablep1Section6Arr0.SetWidths(widthsp1Section6Arr0);

                                document.Add(tablep1Section6Arr0);

                                //Section 8b
                                PdfPTable tablep1Section6Arr1 = new PdfPTable(4);
                                tablep1Section6Arr1.DefaultCell.Border = 0;
                                tablep1Section6Arr1.WidthPercentage = 90;
                                tablep1Section6Arr1.HorizontalAlignment = Element.ALIGN_LEFT;

                                PdfPCell cellp1Section6Arr1Cell1 = new PdfPCell();
                                cellp1Section6Arr1Cell1.VerticalAlignment = Element.ALIGN_MIDDLE;
                                cellp1Section6Arr1Cell1.AddElement(new Phrase(" 74", normalFont));
                                PdfPCell cellp1Section6Arr1Cell2 = new PdfPCell();
                                cellp1Section6Arr1Cell2.VerticalAlignment = Element.ALIGN_LEFT;
                                // The same address text as on P1 and the register page, here in 8
                                // pt inside a framed cell.
                                cellp1Section6Arr1Cell2.AddElement(new Phrase(cm.AddressToString(pt1Object.addressForService), normalFont));
                                PdfPCell cellp1Section6Arr1Cell3 = new PdfPCell();
                                cellp1Section6Arr1Cell3.VerticalAlignment = Element.ALIGN_LEFT;
                                cellp1Section6Arr1Cell3.AddElement(new Paragraph(" ", normalFont));
                                cellp1Section6Arr1Cell3.Border = 0;
                                PdfPCell cellp1Section6Arr1Cell4 = new PdfPCell();
                                cellp1Section6Arr1Cell4.VerticalAlignment = Element.ALIGN_MIDDLE;
                                // The paragraphs added to this cell set their own centre
                                // alignment, and that alignment places them once the cell holds
                                // elements.
                                cellp1Section6Arr1Cell4.HorizontalAlignment = Element.ALIGN_CENTER;
                                cellp1Section6Arr1Cell4.Border = 0;
                                // Prints the generation time, not the lodging time: the current
                                // day number followed by the output of CustomizeToFullDate. Every
                                // P4 page in one run shows the same date, unless the run crosses
                                // midnight.
                                Paragraph paracellp1Section6Arr1Cell41 = new Paragraph(DateTime.Now.Day.ToString() + " " + cm.CustomizeToFullDate(DateTime.Now.ToString()), normalFont);
                                paracellp1Section6Arr1Cell41.Alignment = Element.ALIGN_CENTER;
                                cellp1Section6Arr1Cell4.AddElement(paracellp1Section6Arr1Cell41);
                                cellp1Section6Arr1Cell4.AddElement(new Paragraph(" ", normalFont));
                                Paragraph paracellp1Section6Arr1Cell42 = new Paragraph(" ", normalFontBOLDSmall);
                                paracellp1Section6Arr1Cell42.Alignment = Element.ALIGN_CENTER;
                                cellp1Section6Arr1Cell4.AddElement(paracellp1Section6Arr1Cell42);
                                // The applicant signs on this underscore line. The caption beneath
                                // it is centred to match.
                                Paragraph paracellp1Section6Arr1Cell43 = new Paragraph("__________________________", normalFont);
                                paracellp1Section6Arr1Cell43.Alignment = Element.ALIGN_CENTER;
                                cellp1Section6Arr1Cell4.AddElement(paracellp1Section6Arr1Cell43);
                                Paragraph paracellp1Section6Arr1Cell44 = new Paragraph("Signature of Applicant", normalFont);
                                paracellp1Section6Arr1Cell44.Alignment = Element.ALIGN_CENTER;
                                cellp1Section6Arr1Cell4.AddElement(paracellp1Section6Arr1Cell44);

                                tablep1Section6Arr1.AddCell(cellp1Section6Arr1Cell1);
                                tablep1Section6Arr1.AddCell(cellp1Section6Arr1Cell2);
                                tablep1Section6Arr1.AddCell(cellp1Section6Arr1Cell3);
                                tablep1Section6Arr1.AddCell(cellp1Section6Arr1Cell4);

                                // Columns: the 74 code box, the address, a borderless gap, and a
                                // borderless signature block holding the date and the signature
                                // line.
                                float[] widthsp1Section6Arr1 = new float[] { 5f, 50f, 10f, 25f };
                                tablep1Section6Arr1.SetWidths(widthsp1Section6Arr1);

                                document.Add(tablep1Section6Arr1);
                                document.Add(new Paragraph(" ", normalFont));
                                //PAGE SECTION 9
                                Paragraph paraSection9Arr0 = new Paragraph("__________________________________________________________", boldFontLarge);
                                paraSection9Arr0.Alignment = Element.ALIGN_LEFT;
                                document.Add(paraSection9Arr0);

                                Paragraph paraSection91Arr0 = new Paragraph("FOR OFFICIAL USE ONLY", normalFont);
                                paraSection91Arr0.Alignment = Element.ALIGN_CENTER;
                                document.Add(paraSection91Arr0);
                                //-------------------------
                                PdfPTable tablep1Section91Arr0 = new PdfPTable(3);
                                tablep1Section91Arr0.DefaultCell.Border = 0;
                                tablep1Section91Arr0.WidthPercentage = 90;
                                tablep1Section91Arr0.HorizontalAlignment = Element.ALIGN_LEFT;

                                PdfPCell cellp1Section91Arr0Cell1 = new PdfPCell();
                                cellp1Section91Arr0Cell1.VerticalAlignment = Element.ALIGN_LEFT;
                                cellp1Section91Arr0Cell1.AddElement(new Phrase("The above application or request is hereby allowed/refused.", normalFont));
                                cellp1Section91Arr0Cell1.AddElement(new Paragraph(" ", normalFont));
                                cellp1Section91Arr0Cell1.AddElement(new Phrase("Reasons for refusal of conditions of allowance, if any:", normalFont));
                                cellp1Section91Arr0Cell1.Border = 0;
                                PdfPCell cellp1Section91Arr0Cell2 = new PdfPCell();
                                cellp1Section91Arr0Cell2.VerticalAlignment = Element.ALIGN_LEFT;
                                cellp1Section91Arr0Cell2.AddElement(new Paragraph(" ", normalFont));
                                cellp1Section91Arr0Cell2.Border = 0;
                                PdfPCell cellp1Section91Arr0Cell3 = new PdfPCell();
                                cellp1Section91Arr0Cell3.VerticalAlignment = Element.ALIGN_LEFT;
                                // The right-hand stamp box holds a heading, two blank lines for
                                // the stamp, then a signature line and the Registrar's title, all
                                // centred.
                                Paragraph paraSection9b3Arr0 = new Paragraph("OFFICIAL DATE STAMP", normalFont);
                                paraSection9b3Arr0.Alignment = Element.ALIGN_CENTER;
                                cellp1Section91Arr0Cell3.AddElement(paraSection9b3Arr0);
                                cellp1Section91Arr0Cell3.AddElement(new Paragraph(" ", normalFont));
                                cellp1Section91Arr0Cell3.AddElement(new Paragraph(" ", normalFont));
                                Paragraph paraSection9b31Arr0 = new Paragraph("________________________", normalFont);
                                paraSection9b31Arr0.Alignment = Element.ALIGN_CENTER;
                                cellp1Section91Arr0Cell3.AddElement(paraSection9b31Arr0);
                                Paragraph paraSection9b32Arr0 = new Paragraph("REGISTRAR OF PATENTS", normalFont);
                                paraSection9b32Arr0.Alignment = Element.ALIGN_CENTER;
                                cellp1Section91Arr0Cell3.AddElement(paraSection9b32Arr0);

                                tablep1Section91Arr0.AddCell(cellp1Section91Arr0Cell1);
                                tablep1Section91Arr0.AddCell(cellp1Section91Arr0Cell2);
                                tablep1Section91Arr0.AddCell(cellp1Section91Arr0Cell3);

                                // The relative widths leave a narrow borderless gap between the
                                // decision text and the registrar's stamp area.
                                float[] widthsp1Section91Arr0 = new float[] { 60f, 5f, 25f };
                                tablep1Section91Arr0.SetWidths(widthsp1Section91Arr0);

                                document.Add(tablep1Section91Arr0);
                                // A trailing spacer. The next request, if there is one, still
                                // starts on a new page because of the NewPage call at the top of
                                // the loop.
                                document.Add(new Paragraph(" ", normalFont));
                            }
                        }
                    }
                }

                // Closing the document finishes the temporary PDF and releases its file. PdfReader
                // below needs a complete file, so the whole layout must be added before this line
                // and nothing can be added after it.
                document.Close();

                // Must resolve to the same folder used at the top. Otherwise the reader looks for
                // the temporary file in the wrong place.
                string path1 = ConfigurationManager.AppSettings["PTDocuments"];
                // The reader parses the file that document.Close finished above. It cannot be
                // opened earlier, because the file is incomplete until Close runs.
                PdfReader reader = new iTextSharp.text.pdf.PdfReader(path1 + pdfFilename + "T.pdf");
                // The final name drops the "T" suffix. This stream receives the stamped copy,
                // while the reader reads the temporary copy.
                System.IO.FileStream fs = new System.IO.FileStream(path1 + pdfFilename + ".pdf", System.IO.FileMode.Create);
                // The stamper copies the reader's pages into fs unchanged, so any additions happen
                // per page in the loop below.
                PdfStamper stamper = new PdfStamper(reader, fs);

                // PDF page numbers run from 1 to NumberOfPages inclusive. The count covers P1, P2
                // and every P4 page added in the request loop.
                for (int i = 1; i <= reader.NumberOfPages; i++)
                {
                    // Uses the page size including rotation so the centre point matches how the
                    // page is displayed. For unrotated A4 (595 x 842 pt) the text anchor lands
                    // near (347.5, 371).
                    Rectangle pageSize = reader.GetPageSizeWithRotation(i);
                    // Under-content is drawn beneath the page's existing content, so the watermark
                    // sits behind the form text instead of covering it.
                    PdfContentByte cb = stamper.GetUnderContent(i);
                    // Helvetica-Bold is one of the standard 14 PDF fonts, so it can be referenced
                    // with NOT_EMBEDDED and needs no font file. The size is 60 pt.
                    cb.SetFontAndSize(BaseFont.CreateFont("Helvetica-Bold", BaseFont.CP1252, BaseFont.NOT_EMBEDDED), 60);
                    // A new PdfGState is made for each page. Its fill opacity is what makes the
                    // watermark translucent.
                    PdfGState gs = new PdfGState();
                    // A fill opacity of 0.3 keeps the grey text faint enough for the form to stay
                    // readable. The graphics state must be set before the text is drawn.
                    gs.FillOpacity = 0.3f;
                    cb.SetGState(gs);
                    cb.SetColorFill(BaseColor.GRAY);
                    cb.BeginText();
                    // Centred on the anchor and rotated 45 degrees, giving a diagonal across the
                    // page. The +50 / -50 offsets move the anchor right of and below the exact
                    // page centre.
                    cb.ShowTextAligned(Element.ALIGN_CENTER, "CLIENT GENERATED", pageSize.Width / 2 + 50, pageSize.Height / 2 - 50, 45);
                    // BeginText and EndText enclose the text operators, so each page's watermark
                    // is one self-contained text block in its under-content.
                    cb.EndText();
                }

                // Order matters. Closing the stamper writes the final PDF into fs, and only then
                // can fs be closed. The reader is closed afterwards, which releases the temporary
                // file so File.Delete can remove it.
                stamper.Close();
                fs.Close();
                reader.Close();
                // The temporary file is removed only after a successful stamp. If an earlier step
                // throws, execution jumps to the catch block and this line never runs.
                File.Delete(path1 + pdfFilename + "T.pdf");

                // Returns the local file path of the stamped PDF, built from the same folder and
                // name as the file just written.
                response.documentURL = path1 + pdfFilename + ".pdf";
                // Set only after the stamped file is written and the temporary copy deleted, so
                // true means documentURL points to a finished file.
                response.noError = true;
            }
            catch (Exception ex)
            {
                // Any exception from any step ends up here. The caller sees only the message, and
                // the empty URL marks that no usable document exists.
                response.noError = false;
                // Only the message text is kept. The exception type and stack trace are not passed
                // to the caller.
                response.errorMessage = ex.Message;
                response.documentURL = "";
            }
            return response;
        }
        #endregion
    }
}
