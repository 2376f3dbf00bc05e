using System;
using System.Linq;
using System.Text;
using System.IO;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Configuration;

namespace TorteVik.Classes
{
    /// <summary>
    /// Apart from cm, the class keeps no state between calls: each call to GenerateRF1PDF creates
    /// its own Document, fonts, tables and streams. One instance can therefore produce several
    /// files one after another. The string helpers at the end read only their arguments and cm.
    /// None of them touches the document being built.
    /// </summary>
    public class CreateRF1PDF
    {
        #region Properties and Variables...

        
        /// <summary>
        /// Created together with the generator and used by GenerateRF1PDF and the helpers below. It
        /// is the object behind every ApplicantToString, AddressToString, AuthorToString,
        /// PlayerToString, CustomizeDate, DocumentExists, DateRegAppToString, NameChangedToString
        /// and DateRegNameToString call. Nothing in this class replaces or resets it, so all calls
        /// on one generator share the same instance.
        /// </summary>
        CommonModules cm = new CommonModules();

        #endregion

        #region Methods...

        /// <summary>
        /// Renders the whole form set for rf1Object and reports where the file went. pdfFileName is
        /// a bare name: the folder comes from the CPDocuments app setting and the extension is
        /// added here. On success documentURL holds folder + name + .pdf and noError is true. If
        /// the try block throws, noError is false, errorMessage carries the exception message and
        /// documentURL is empty. rf1Object must carry non-null applicant and title arrays, and each
        /// title needs making and firstPublication; rf3Publication must also be set. All of these
        /// are read without null checks.
        /// </summary>
        public PDFGenerationResponse GenerateRF1PDF(RF1NewCopyrightObject rf1Object, string pdfFileName)
        {
            // Created before the try block so that the catch block can fill the same object. Both
            // outcomes therefore return one instance through the single return statement at the
            // end.
            PDFGenerationResponse returnObj = new PDFGenerationResponse();
            // Declared outside the try block so that it is in scope for the whole method.
            // PageSize.A4 in iTextSharp is 595 by 842 points. The watermark step later reads the
            // page size back from the finished draft rather than from this object.
            Document doc = new Document(PageSize.A4 );
            try
            {
                #region Variables...

                // The setting is concatenated directly with the file name, so it must end with a
                // path separator. For example, a setting of D/ with the name X gives D/XT.pdf for
                // the draft and D/X.pdf for the result. If the key is missing, AppSettings returns
                // null and string concatenation treats null as empty, so the files are then
                // written relative to the process's working directory.
                string filePath = ConfigurationManager.AppSettings["CPDocuments"];
                string fileName = pdfFileName;

                #endregion

                // The writer must be attached to doc before doc.Open, and it sends everything to
                // the T-suffixed draft. FileMode.Create replaces an earlier draft with the same
                // name. The FileStream is not kept in a variable; closing the document closes the
                // writer and, with it, this stream.
                PdfWriter.GetInstance(doc, new FileStream(filePath + fileName + "T" + ".pdf", FileMode.Create));
                // Sizes are in points. The labels mostly use font10 at 7pt. Applicant lists use
                // font5 (8pt) or font4 (6pt) depending on how many applicants there are, and
                // storylines use font3 at 3pt. font2 and font1 make thin spacer lines, font5B is
                // used for page 3 headings, font6 and font8 for the NONE boxes, and font7 for the
                // episode count row.
                Font font1 = new Font(Font.FontFamily.HELVETICA, 3, Font.NORMAL);
                Font font2 = new Font(Font.FontFamily.HELVETICA, 4, Font.NORMAL);
                Font font3 = new Font(Font.FontFamily.HELVETICA, 5, Font.NORMAL);
                Font font4 = new Font(Font.FontFamily.HELVETICA, 6, Font.NORMAL);
                Font font5 = new Font(Font.FontFamily.HELVETICA, 8, Font.NORMAL);
                Font font5B = new Font(Font.FontFamily.HELVETICA, 8, Font.BOLD);
                Font font5I = new Font(Font.FontFamily.HELVETICA, 8, Font.UNDERLINE);
                Font font6B = new Font(Font.FontFamily.HELVETICA, 20, Font.BOLD);
                Font font6 = new Font(Font.FontFamily.HELVETICA, 15, Font.BOLD);
                Font font7 = new Font(Font.FontFamily.HELVETICA, 9, Font.BOLD);
                Font font8 = new Font(Font.FontFamily.HELVETICA, 12, Font.BOLD);
                Font font9 = new Font(Font.FontFamily.TIMES_ROMAN, 15, Font.BOLD);
                Font fontUnderline = new Font(Font.FontFamily.TIMES_ROMAN, 15, Font.BOLD);
                fontUnderline.IsUnderlined();
                Font font10 = new Font(Font.FontFamily.HELVETICA, 7, Font.NORMAL);
                Font font11 = new Font(Font.FontFamily.HELVETICA, 8, Font.BOLD);
                Font font12B = new Font(Font.FontFamily.TIMES_ROMAN, 10, Font.BOLD);
                Font font12 = new Font(Font.FontFamily.HELVETICA, 10, Font.NORMAL);

                // Content can be added only after Open, and the writer must already be attached by
                // then. Every doc.Add below depends on this order.
                doc.Open();

                #region Page 1

                // The run of spaces pushes FORM RF1 toward the right margin on the same line as
                // the country heading. Its position depends on the width of the 7pt Helvetica
                // spaces, so changing the font, its size or the page size moves the label.
                doc.Add(new Paragraph("REPUBLIC OF SOUTH AFRICA                                                                                                                                                                                                    FORM RF1", font10));

                // A one-space paragraph in the default 12pt font serves as a blank line between
                // blocks. The same device appears later with smaller fonts, such as font10, font2
                // or font1, where a thinner gap is wanted.
                doc.Add(new Paragraph(" "));

                // Two cells side by side: the act and form titles on the left, and the fee text
                // and stamp caption on the right. WidthPercentage 100 stretches the table across
                // the full text width between the page margins, as every table in this method
                // does.
                PdfPTable tableFr1Header = new PdfPTable(2);
                tableFr1Header.WidthPercentage = 100;
                tableFr1Header.HorizontalAlignment = Element.ALIGN_LEFT;
                PdfPCell cellFr1Header = new PdfPCell();

                cellFr1Header.VerticalAlignment = Element.ALIGN_LEFT;
                cellFr1Header.AddElement(new Paragraph("REGISTRATION OF COYRIGHT IN CINEMATOGRAPH FILMS ACT, 1977", font10));
                cellFr1Header.AddElement(new Paragraph("APPLICATION FORM AND ACKNOWLEDGEMENT OF RECEIPT", font10));
                // With its border removed, this cell reads as free heading text. The right-hand
                // cell keeps the default box outline, so only the stamp area is framed.
                cellFr1Header.Border = Rectangle.NO_BORDER;
                PdfPCell cellFr1Header2 = new PdfPCell();

                cellFr1Header2.VerticalAlignment = Element.ALIGN_LEFT;
                // The leading spaces place the amount toward the middle of its box. The cell is
                // filled with AddElement, so its position comes from the paragraph content rather
                // than from a cell alignment setting.
                cellFr1Header2.AddElement(new Paragraph("                 R510", font10));
                cellFr1Header2.AddElement(new Paragraph(" "));
                cellFr1Header2.AddElement(new Paragraph("OFFICIAL DATE STAMP", font10));

                tableFr1Header.AddCell(cellFr1Header);
                tableFr1Header.AddCell(cellFr1Header2);
                // SetWidths takes relative weights, one per column, so the array length must equal
                // the column count passed to the constructor; iTextSharp rejects a mismatch. Here
                // 65 of a total of 90 gives the left cell about 72% of the width and the right
                // cell about 28%.
                float[] widthsTabl1e = new float[] { 65f, 25f }; 
                tableFr1Header.SetWidths(widthsTabl1e);
                doc.Add(tableFr1Header);

                // The paragraphs under the header rely on leading spaces to indent their text. The
                // second and third lines use different indents so that the request sentence
                // appears roughly centred under the heading.
                doc.Add(new Paragraph("(Section 6 (1) – Regulation 9 (1)", font10));
                doc.Add(new Paragraph("                                            The registration of the copyright in a cinematograph film is hereby", font10));
                doc.Add(new Paragraph("                                                                 Requested by the undermentioned applicant(s)", font10));
                doc.Add(new Paragraph(" "));

                // The middle cell has no border and acts as a gap between the two boxed labels.
                // With weights 44, 6 and 40 out of 90, the labels take about 49% and 44% of the
                // width and the gap about 7%.
                PdfPTable tableFr1Header1 = new PdfPTable(3);
                tableFr1Header1.WidthPercentage = 100;
                tableFr1Header1.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellFr1Header11 = new PdfPCell();
                cellFr1Header11.VerticalAlignment = Element.ALIGN_LEFT;
                cellFr1Header11.AddElement(new Paragraph("OFFICIAL APPLICATION NO.", font10));

                PdfPCell cellFr1Header12 = new PdfPCell();
                cellFr1Header12.VerticalAlignment = Element.ALIGN_LEFT;
                cellFr1Header12.AddElement(new Paragraph(" "));
                cellFr1Header12.Border = Rectangle.NO_BORDER;

                PdfPCell cellFr1Header13 = new PdfPCell();
                cellFr1Header13.VerticalAlignment = Element.ALIGN_LEFT;
                cellFr1Header13.AddElement(new Paragraph("APPLICATION OR AGENT’S REFERENCE", font10));

                tableFr1Header1.AddCell(cellFr1Header11);
                tableFr1Header1.AddCell(cellFr1Header12);
                tableFr1Header1.AddCell(cellFr1Header13);

                float[] widthsTable1A = new float[] { 44f, 6f, 40f }; 
                tableFr1Header1.SetWidths(widthsTable1A);
                doc.Add(tableFr1Header1);

                // The row that holds values under the reference labels above. The first three
                // cells contain fixed texts not taken from rf1Object, the fourth is a borderless
                // gap, and the last holds the applicant's reference. The weights 5, 5, 34, 6 and
                // 40 (total 90) line up with the 44/6/40 row above, because 5 + 5 + 34 = 44.
                PdfPTable tableFr1Header2 = new PdfPTable(5);
                tableFr1Header2.WidthPercentage = 100;
                tableFr1Header2.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellFr1Header21 = new PdfPCell();
                cellFr1Header21.VerticalAlignment = Element.ALIGN_LEFT;
                cellFr1Header21.AddElement(new Paragraph("21", font10));

                PdfPCell cellFr1Header22 = new PdfPCell();
                cellFr1Header22.VerticalAlignment = Element.ALIGN_LEFT;
                cellFr1Header22.AddElement(new Paragraph("02", font10));

                PdfPCell cellFr1Header23 = new PdfPCell();
                cellFr1Header23.VerticalAlignment = Element.ALIGN_LEFT;
                // NONE is set in the 15pt bold font6, so this box is taller than its 7pt
                // neighbours. Every cell in the row takes the height of the tallest one.
                cellFr1Header23.AddElement(new Paragraph(" NONE ", font6));

                PdfPCell cellFr1Header24 = new PdfPCell();
                cellFr1Header24.VerticalAlignment = Element.ALIGN_LEFT;
                cellFr1Header24.AddElement(new Paragraph(" "));
                cellFr1Header24.Border = Rectangle.NO_BORDER;

                PdfPCell cellFr1Header25 = new PdfPCell();
                cellFr1Header25.VerticalAlignment = Element.ALIGN_LEFT;
                // uniqueReference is printed as given, with no formatting, in the rightmost box
                // under the reference label.
                cellFr1Header25.AddElement(new Paragraph(rf1Object.uniqueReference, font10));
                
                tableFr1Header2.AddCell(cellFr1Header21);
                tableFr1Header2.AddCell(cellFr1Header22);
                tableFr1Header2.AddCell(cellFr1Header23);
                tableFr1Header2.AddCell(cellFr1Header24);
                tableFr1Header2.AddCell(cellFr1Header25);

                float[] widthsTable1 = new float[] { 5f, 5f, 34f, 6f, 40f }; 
                tableFr1Header2.SetWidths(widthsTable1);
                doc.Add(tableFr1Header2);
                doc.Add(new Paragraph("", font10));

                // The heading row for the film particulars. Its five equal weights of 18 give each
                // column a fifth of the width. The values row that follows uses the same weights,
                // so each value sits directly under its label.
                PdfPTable tableFr1Header3 = new PdfPTable(5);
                tableFr1Header3.WidthPercentage = 100;
                tableFr1Header3.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellFr1Header31 = new PdfPCell();
                cellFr1Header31.VerticalAlignment = Element.ALIGN_LEFT;
                cellFr1Header31.AddElement(new Paragraph("CATEGORY", font10));

                PdfPCell cellFr1Header32 = new PdfPCell();
                cellFr1Header32.VerticalAlignment = Element.ALIGN_LEFT;
                cellFr1Header32.AddElement(new Paragraph("LANGUAGE", font10));

                PdfPCell cellFr1Header33 = new PdfPCell();
                cellFr1Header33.VerticalAlignment = Element.ALIGN_LEFT;
                cellFr1Header33.AddElement(new Paragraph("COLOUR", font10));

                PdfPCell cellFr1Header34 = new PdfPCell();
                cellFr1Header34.VerticalAlignment = Element.ALIGN_LEFT;
                cellFr1Header34.AddElement(new Paragraph("BLACK & WHITE", font10));

                PdfPCell cellFr1Header35 = new PdfPCell();
                cellFr1Header35.VerticalAlignment = Element.ALIGN_LEFT;
                cellFr1Header35.AddElement(new Paragraph("RUNNING TIME", font10));

                tableFr1Header3.AddCell(cellFr1Header31);
                tableFr1Header3.AddCell(cellFr1Header32);
                tableFr1Header3.AddCell(cellFr1Header33);
                tableFr1Header3.AddCell(cellFr1Header34);
                tableFr1Header3.AddCell(cellFr1Header35);

                float[] widthsTabl2 = new float[] { 18f, 18f, 18f, 18f, 18f };
                tableFr1Header3.SetWidths(widthsTabl2);
                doc.Add(tableFr1Header3);

                PdfPTable tableFr1Header4 = new PdfPTable(5);
                tableFr1Header4.WidthPercentage = 100;
                tableFr1Header4.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellFr1Header41 = new PdfPCell();
                cellFr1Header41.VerticalAlignment = Element.ALIGN_LEFT;
                // category and language go in as raw text in the same 7pt font as the labels,
                // directly under CATEGORY and LANGUAGE.
                cellFr1Header41.AddElement(new Paragraph(rf1Object.category, font10));

                PdfPCell cellFr1Header42 = new PdfPCell();
                cellFr1Header42.VerticalAlignment = Element.ALIGN_LEFT;
                cellFr1Header42.AddElement(new Paragraph(rf1Object.language, font10));

                PdfPCell cellFr1Header43 = new PdfPCell();
                cellFr1Header43.VerticalAlignment = Element.ALIGN_LEFT;
                // Exactly one of the COLOUR and BLACK & WHITE boxes gets an X. When isColour is
                // true this box is marked and the next one is blank; when it is false the reverse
                // happens. The blank branch still adds a one-space paragraph so that both cells
                // contain one line and keep the same height.
                if (rf1Object.isColour)
                {
                    cellFr1Header43.AddElement(new Paragraph("X", font10));
                }
                else
                {
                    cellFr1Header43.AddElement(new Paragraph(" ", font10));
                }

                PdfPCell cellFr1Header44 = new PdfPCell();
                cellFr1Header44.VerticalAlignment = Element.ALIGN_LEFT;
                if (!rf1Object.isColour)
                {
                    cellFr1Header44.AddElement(new Paragraph("X", font10));
                }
                else
                {
                    cellFr1Header44.AddElement(new Paragraph(" ", font10));
                }

                PdfPCell cellFr1Header45 = new PdfPCell();
                cellFr1Header45.VerticalAlignment = Element.ALIGN_LEFT;
                // totalRunningTime is taken as text without any formatting. The running time of
                // each individual title is printed separately on the register sheet.
                cellFr1Header45.AddElement(new Paragraph(rf1Object.totalRunningTime, font10));

                tableFr1Header4.AddCell(cellFr1Header41);
                tableFr1Header4.AddCell(cellFr1Header42);
                tableFr1Header4.AddCell(cellFr1Header43);
                tableFr1Header4.AddCell(cellFr1Header44);
                tableFr1Header4.AddCell(cellFr1Header45);

                float[] widthsTabl3 = new float[] { 18f, 18f, 18f, 18f, 18f };
                tableFr1Header4.SetWidths(widthsTabl3);
                doc.Add(tableFr1Header4);
                doc.Add(new Paragraph(" ", font10));

                // A numbered section heading. Weights of 5 and 85 give the number box about 6% of
                // the width and the caption the rest. The applicant box below it is a separate
                // single-column table that spans the full width.
                PdfPTable tableFr1Header5 = new PdfPTable(2);
                tableFr1Header5.WidthPercentage = 100;
                tableFr1Header5.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellFr1Header51 = new PdfPCell();
                cellFr1Header51.VerticalAlignment = Element.ALIGN_LEFT;
                cellFr1Header51.AddElement(new Paragraph("71", font10));

                PdfPCell cellFr1Header52 = new PdfPCell();
                cellFr1Header52.VerticalAlignment = Element.ALIGN_LEFT;
                cellFr1Header52.AddElement(new Paragraph("Full name(s) and address(es) of applicant(s)", font10));

                tableFr1Header5.AddCell(cellFr1Header51);
                tableFr1Header5.AddCell(cellFr1Header52);

                float[] widthsTabl4 = new float[] { 5f, 85f };
                tableFr1Header5.SetWidths(widthsTabl4);
                doc.Add(tableFr1Header5);

                PdfPTable tableFr1Header6 = new PdfPTable(1);
                tableFr1Header6.WidthPercentage = 100;
                tableFr1Header6.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellFr1Header61 = new PdfPCell();
                cellFr1Header61.VerticalAlignment = Element.ALIGN_LEFT;

                // The font size depends on how many applicants there are. One or two applicants
                // print in the 8pt font5; three or more drop to the 6pt font4 so the box stays
                // smaller. For example, an array of three applicants takes the else branch. Each
                // applicant is followed by a one-space paragraph in the same font to separate the
                // entries. An empty array adds nothing and leaves the box empty.
                if (rf1Object.applicant.Length <= 2)
                {
                    for (int i = 0; i < rf1Object.applicant.Length; i++)
                    {
                        // The text for each applicant comes entirely from cm.ApplicantToString.
                        // This loop only sets the order, which follows the array, and the spacing
                        // between entries.
                        cellFr1Header61.AddElement(new Phrase(cm.ApplicantToString(rf1Object.applicant[i]), font5));
                        cellFr1Header61.AddElement(new Paragraph(" ", font5));
                    }
                }
                else
                {
                    for (int i = 0; i < rf1Object.applicant.Length; i++)
                    {
                        cellFr1Header61.AddElement(new Phrase(cm.ApplicantToString(rf1Object.applicant[i]), font4));
                        cellFr1Header61.AddElement(new Paragraph(" ", font4));
                    }
                }
                tableFr1Header6.AddCell(cellFr1Header61);

                // A single weight of 90 in a one-column table still spans the full width, because
                // only the ratio between weights matters. Weights of 90, 100 or 1 give the same
                // layout here.
                float[] widthsTabl5 = new float[] { 90f };
                tableFr1Header6.SetWidths(widthsTabl5);
                doc.Add(tableFr1Header6);
                doc.Add(new Paragraph(" "));

                PdfPTable tableFr1Header7 = new PdfPTable(1);
                tableFr1Header7.WidthPercentage = 100;
                tableFr1Header7.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellFr1Header71 = new PdfPCell();
                cellFr1Header71.VerticalAlignment = Element.ALIGN_LEFT;
                // The label and the main title are two separate one-column tables, so they appear
                // as two stacked boxes, with the label box above the title text.
                cellFr1Header71.AddElement(new Paragraph("TITLE OF CINEMATOGRAPH FILM:", font10));

                tableFr1Header7.AddCell(cellFr1Header71);
                float[] widthsTabl6 = new float[] { 90f };
                tableFr1Header7.SetWidths(widthsTabl6);
                doc.Add(tableFr1Header7);

                PdfPTable tableFr1Header71 = new PdfPTable(1);
                tableFr1Header71.WidthPercentage = 100;
                tableFr1Header71.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellFr1Header711 = new PdfPCell();
                cellFr1Header711.VerticalAlignment = Element.ALIGN_LEFT;
                cellFr1Header711.AddElement(new Paragraph(rf1Object.mainTitle, font10));

                tableFr1Header71.AddCell(cellFr1Header711);
                float[] widthsTabl61 = new float[] { 100f };
                tableFr1Header71.SetWidths(widthsTabl61);
                doc.Add(tableFr1Header71);
                doc.Add(new Paragraph(" ", font10));

                // The accompaniments list that follows is a heading box plus four three-column
                // rows. The rows share the weights 5, 5 and 80: mark box, item number and
                // description.
                PdfPTable tableFr1Header8 = new PdfPTable(1);
                tableFr1Header8.WidthPercentage = 100;
                tableFr1Header8.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellFr1Header81 = new PdfPCell();
                cellFr1Header81.VerticalAlignment = Element.ALIGN_LEFT;
                cellFr1Header81.AddElement(new Paragraph("THIS APPLICATION IS ACCOMPANIED BY:", font10));

                tableFr1Header8.AddCell(cellFr1Header81);
                float[] widthsTabl7 = new float[] { 100f };
                tableFr1Header8.SetWidths(widthsTabl7);
                doc.Add(tableFr1Header8);

                PdfPTable tableRf4 = new PdfPTable(3);
                tableRf4.WidthPercentage = 100;
                tableRf4.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellRf1 = new PdfPCell();
                cellRf1.VerticalAlignment = Element.ALIGN_LEFT;
                // Item 1 is marked with a fixed X whatever rf1Object contains. Items 2 to 4 below
                // are marked from fields of rf1Object.
                cellRf1.AddElement(new Paragraph(" X", font10));
                PdfPCell cellRf2 = new PdfPCell();
                cellRf2.VerticalAlignment = Element.ALIGN_LEFT;
                cellRf2.AddElement(new Paragraph("  1.", font10));
                PdfPCell cellRf3 = new PdfPCell();
                cellRf3.VerticalAlignment = Element.ALIGN_LEFT;
                cellRf3.AddElement(new Paragraph(" Form RF 2 in duplicate.", font10));

                tableRf4.AddCell(cellRf1);
                tableRf4.AddCell(cellRf2);
                tableRf4.AddCell(cellRf3);

                float[] widthsTabl8 = new float[] { 5f, 5f, 80f };
                tableRf4.SetWidths(widthsTabl8);
                doc.Add(tableRf4);

                PdfPTable tableRf5 = new PdfPTable(3);
                tableRf5.WidthPercentage = 100;
                tableRf5.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellRf7 = new PdfPCell();
                cellRf7.VerticalAlignment = Element.ALIGN_LEFT;
                // Item 2 is marked only when rf9DeclarationLodged is true. Otherwise a one-space
                // paragraph keeps the box empty while giving it the same line height as a marked
                // box.
                if (rf1Object.rf9DeclarationLodged)
                {
                    cellRf7.AddElement(new Paragraph(" X", font10));
                }
                else 
                {
                    cellRf7.AddElement(new Paragraph(" ", font10));
                }
               
                PdfPCell cellRf8 = new PdfPCell();
                cellRf8.VerticalAlignment = Element.ALIGN_LEFT;
                cellRf8.AddElement(new Paragraph("  2.", font10));
                PdfPCell cellRf9 = new PdfPCell();
                cellRf9.VerticalAlignment = Element.ALIGN_LEFT;
                cellRf9.AddElement(new Paragraph(" Statement of case verified by a sworn declaration on Form RF 9.", font10));

                tableRf5.AddCell(cellRf7);
                tableRf5.AddCell(cellRf8);
                tableRf5.AddCell(cellRf9);

                float[] widthsTabl9 = new float[] { 5f, 5f, 80f };
                tableRf5.SetWidths(widthsTabl9);
                doc.Add(tableRf5);

                PdfPTable tableRf6 = new PdfPTable(3);
                tableRf6.WidthPercentage = 100;
                tableRf6.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellRf10 = new PdfPCell();
                cellRf10.VerticalAlignment = Element.ALIGN_LEFT;
                // Item 3 is marked when cm.DocumentExists reports a POA entry among
                // recAttachments. When recAttachments is null, the cell receives no paragraph at
                // all. It is still added to the table below, so the row always has its three
                // cells.
                if (rf1Object.recAttachments != null)
                {
                    if (cm.DocumentExists(rf1Object.recAttachments,"POA"))
                    {
                        cellRf10.AddElement(new Paragraph(" X", font10));
                    }
                    else
                    {
                        cellRf10.AddElement(new Paragraph(" ", font10));
                    
                    }
                }
                PdfPCell cellRf11 = new PdfPCell();
                cellRf11.VerticalAlignment = Element.ALIGN_LEFT;
                cellRf11.AddElement(new Paragraph("  3.", font10));
                PdfPCell cellRf12 = new PdfPCell();
                cellRf12.VerticalAlignment = Element.ALIGN_LEFT;
                cellRf12.AddElement(new Paragraph(" Documentary proof (if the applicant is not the author) of this title or authority to apply.", font10));

                tableRf6.AddCell(cellRf10);
                tableRf6.AddCell(cellRf11);
                tableRf6.AddCell(cellRf12);

                float[] widthsTabl10 = new float[] { 5f, 5f, 80f };
                tableRf6.SetWidths(widthsTabl10);
                doc.Add(tableRf6);

                PdfPTable tableRf7 = new PdfPTable(3);
                tableRf7.WidthPercentage = 100;
                tableRf7.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellRf13 = new PdfPCell();
                cellRf13.VerticalAlignment = Element.ALIGN_LEFT;
                // Item 4 follows rf3PublicationLodged in the same way as item 2. The RF3 page
                // itself is printed later regardless of this flag.
                if (rf1Object.rf3PublicationLodged)
                {
                    cellRf13.AddElement(new Paragraph(" X", font10));
                }
                else
                {
                    cellRf13.AddElement(new Paragraph(" ", font10));
                
                }

                PdfPCell cellRf14 = new PdfPCell();
                cellRf14.VerticalAlignment = Element.ALIGN_LEFT;
                cellRf14.AddElement(new Paragraph("  4.", font10));
                PdfPCell cellRf15 = new PdfPCell();
                cellRf15.VerticalAlignment = Element.ALIGN_LEFT;
                cellRf15.AddElement(new Paragraph(" Publication particulars and abstract. (Form RF 3 in duplicate).", font10));

                tableRf7.AddCell(cellRf13);
                tableRf7.AddCell(cellRf14);
                tableRf7.AddCell(cellRf15);

                float[] widthsTabl11 = new float[] { 5f, 5f, 80f };
                tableRf7.SetWidths(widthsTabl11);
                doc.Add(tableRf7);
                doc.Add(new Paragraph(" ", font10));

                // The heading for the address for service. Weights of 7 and 83 make its number box
                // slightly wider than the 5/85 split used for the applicants heading.
                PdfPTable tableFr1Header9 = new PdfPTable(2);
                tableFr1Header9.WidthPercentage = 100;
                tableFr1Header9.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellFr1Header91 = new PdfPCell();
                cellFr1Header91.VerticalAlignment = Element.ALIGN_LEFT;
                cellFr1Header91.AddElement(new Paragraph("  74", font10));

                PdfPCell cellFr1Header92 = new PdfPCell();
                cellFr1Header92.VerticalAlignment = Element.ALIGN_LEFT;
                cellFr1Header92.AddElement(new Paragraph("ADDRESS FOR SERVICE", font10));

                tableFr1Header9.AddCell(cellFr1Header91);
                tableFr1Header9.AddCell(cellFr1Header92);

                float[] widthsTabl12 = new float[] { 7f, 83f };
                tableFr1Header9.SetWidths(widthsTabl12);
                doc.Add(tableFr1Header9);

                PdfPTable tableFr1Header10 = new PdfPTable(1);
                tableFr1Header10.WidthPercentage = 100;
                tableFr1Header10.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellFr1Header101 = new PdfPCell();
                cellFr1Header101.VerticalAlignment = Element.ALIGN_LEFT;
                // The whole address text comes from cm.AddressToString. This table has no
                // SetWidths call, so its single column simply takes the full width.
                cellFr1Header101.AddElement(new Phrase(cm.AddressToString(rf1Object.addressForService), font10));

                tableFr1Header10.AddCell(cellFr1Header101);
                doc.Add(tableFr1Header10);

                doc.Add(new Paragraph(" ", font10));
                // The date is left blank for handwriting. The spaces set the size of the gap
                // between DATED THIS and DAY OF.
                doc.Add(new Paragraph(" DATED THIS                  DAY OF ", font10));
                doc.Add(new Paragraph(" ", font10));
                // The signature and receipt area spans three two-column tables. The left cells
                // have no border, so the dotted line and captions read as plain text. The right
                // cells keep their boxes and form the receipt, stamp and registrar column. All
                // three tables use weights 50 and 40, about 56% and 44%, so the right-hand boxes
                // stack in one column.
                PdfPTable tableFr1Header11 = new PdfPTable(2);
                tableFr1Header11.WidthPercentage = 100;
                tableFr1Header11.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellFr1Header111 = new PdfPCell();
                cellFr1Header111.VerticalAlignment = Element.ALIGN_LEFT;
                cellFr1Header111.AddElement(new Paragraph(" …………………………………………………………………………………………………………", font10));
                cellFr1Header111.AddElement(new Paragraph("        Signature of applicant(s) or authorized agent", font10));
                cellFr1Header111.Border = Rectangle.NO_BORDER;

                PdfPCell cellFr1Header112 = new PdfPCell();
                cellFr1Header112.VerticalAlignment = Element.ALIGN_LEFT;
                cellFr1Header112.AddElement(new Paragraph("                        RECEIVED", font10));

                tableFr1Header11.AddCell(cellFr1Header111);
                tableFr1Header11.AddCell(cellFr1Header112);

                float[] widthsTabl13 = new float[] { 50f, 40f };
                tableFr1Header11.SetWidths(widthsTabl13);
                doc.Add(tableFr1Header11);

                PdfPTable tableFr1Header12 = new PdfPTable(2);
                tableFr1Header12.WidthPercentage = 100;
                tableFr1Header12.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellFr1Header121 = new PdfPCell();
                cellFr1Header121.VerticalAlignment = Element.ALIGN_LEFT;
                // Two one-space paragraphs give the left cell a height similar to the stamp box
                // beside it without printing anything.
                cellFr1Header121.AddElement(new Paragraph(" ", font10));
                cellFr1Header121.AddElement(new Paragraph(" ", font10));
                cellFr1Header121.Border = Rectangle.NO_BORDER;

                PdfPCell cellFr1Header122 = new PdfPCell();
                cellFr1Header122.VerticalAlignment = Element.ALIGN_LEFT;
                cellFr1Header122.AddElement(new Paragraph("             OFFICIAL DATE STAMP", font10));

                tableFr1Header12.AddCell(cellFr1Header121);
                tableFr1Header12.AddCell(cellFr1Header122);

                float[] widthsTabl14 = new float[] { 50f, 40f };
                tableFr1Header12.SetWidths(widthsTabl14);
                doc.Add(tableFr1Header12);

                PdfPTable tableFr1Header13 = new PdfPTable(2);
                tableFr1Header13.WidthPercentage = 100;
                tableFr1Header13.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellFr1Header131 = new PdfPCell();
                cellFr1Header131.VerticalAlignment = Element.ALIGN_LEFT;
                cellFr1Header131.AddElement(new Paragraph("       The duplicate will be returned to the applicant(s)", font10));
                cellFr1Header131.AddElement(new Paragraph("    address for service as proof of lodging but is not valid", font10));
                cellFr1Header131.AddElement(new Paragraph("             unless endorsed with official stamp", font10));
                cellFr1Header131.Border = Rectangle.NO_BORDER;

                PdfPCell cellFr1Header132 = new PdfPCell();
                cellFr1Header132.VerticalAlignment = Element.ALIGN_LEFT;
                // A dotted line for the registrar's signature, with the caption under it, in the
                // right-hand box.
                cellFr1Header132.AddElement(new Paragraph("     ……………………………………………………", font10));
                cellFr1Header132.AddElement(new Paragraph("              .REGISTRAR OF COPYRIGHT", font10));

                tableFr1Header13.AddCell(cellFr1Header131);
                tableFr1Header13.AddCell(cellFr1Header132);

                float[] widthsTabl15 = new float[] { 50f, 40f };
                tableFr1Header13.SetWidths(widthsTabl15);
                doc.Add(tableFr1Header13);
                // Ends the application page so the RF2 register sheet starts on a fresh page. If
                // the application content had already run onto a second page, this call starts the
                // page after that one.
                doc.NewPage();

                #endregion
                #region Page 2

                // A borderless one-cell table whose only job is to place FORM RF2 at the top right
                // of the register sheet.
                PdfPTable tablePage2Header = new PdfPTable(1);
                tablePage2Header.DefaultCell.Border = Rectangle.NO_BORDER;
                tablePage2Header.WidthPercentage = 100;
                tablePage2Header.HorizontalAlignment = Element.ALIGN_CENTER;

                PdfPCell cellPage2Header = new PdfPCell();
                cellPage2Header.VerticalAlignment = Element.ALIGN_CENTER;
                // In a cell filled with AddElement, iText takes alignment from each element rather
                // than from the cell. That is why the paragraph's own Alignment is set here and on
                // p1 and p2. The cell's HorizontalAlignment does not position this content.
                Paragraph p = new Paragraph("FORM RF2", font10);
                p.Alignment = Element.ALIGN_RIGHT;
                cellPage2Header.AddElement(p);
                cellPage2Header.Border = Rectangle.NO_BORDER;

                cellPage2Header.HorizontalAlignment = Element.ALIGN_CENTER;
                tablePage2Header.AddCell(cellPage2Header);
                doc.Add(tablePage2Header);

                // The title box of the register sheet. This table keeps its border, so the two
                // centred heading lines appear framed.
                PdfPTable tablePage2Header1 = new PdfPTable(1);
                tablePage2Header1.WidthPercentage = 100;
                PdfPCell cellPage2Header1 = new PdfPCell();
                Paragraph p1 = new Paragraph("REPUBLIC OF SOUTH AFRICA-REGISTRATION OF COPYRIGHT IN CINEMATOGRAPH FILMS ACT, 1977", font10);
                p1.Alignment = Element.ALIGN_CENTER;
                cellPage2Header1.AddElement(p1);
                Paragraph p2 = new Paragraph("REGISTER OF COPYRIGHT IN CINEMATOGRAPH FILMS", font10);
                p2.Alignment = Element.ALIGN_CENTER;
                cellPage2Header1.AddElement(p2);

                cellPage2Header1.HorizontalAlignment = Element.ALIGN_CENTER;
                tablePage2Header1.AddCell(cellPage2Header1);
                doc.Add(tablePage2Header1);

                // Three equal date headings with weights of 33.3 each. The seven-column rows below
                // are grouped so that each group sums to 33.3 and sits under one heading.
                PdfPTable tablePage2Header2 = new PdfPTable(3);
                tablePage2Header2.WidthPercentage = 100;
                PdfPCell cellPage2Header21 = new PdfPCell();
                cellPage2Header21.AddElement(new Paragraph("       OFFICIAL APPLICATION NO.", font10));
                cellPage2Header21.HorizontalAlignment = Element.ALIGN_CENTER;
                PdfPCell cellPage2Header22 = new PdfPCell();
                cellPage2Header22.AddElement(new Paragraph("       DATE OF LODGEMENT", font10));
                cellPage2Header22.HorizontalAlignment = Element.ALIGN_CENTER;
                PdfPCell cellPage2Header23 = new PdfPCell();
                cellPage2Header23.AddElement(new Paragraph("     DATE OF ACCEPTANCE", font10));
                cellPage2Header23.HorizontalAlignment = Element.ALIGN_CENTER;

                tablePage2Header2.AddCell(cellPage2Header21);
                tablePage2Header2.AddCell(cellPage2Header22);
                tablePage2Header2.AddCell(cellPage2Header23);

                float[] widthsTabl16 = new float[] { 33.3f, 33.3f, 33.3f };
                tablePage2Header2.SetWidths(widthsTabl16);
               
                doc.Add(tablePage2Header2);

                // Seven columns grouped under the three date headings: 5 + 5 + 23.3 = 33.3 for the
                // first, and 5 + 28.3 = 33.3 for each of the other two. The number boxes and the
                // NONE text are fixed literals; the value boxes are left blank.
                PdfPTable tablePage2Header3 = new PdfPTable(7);
                tablePage2Header3.WidthPercentage = 100;
                PdfPCell cellPage2Header31 = new PdfPCell();
                cellPage2Header31.AddElement(new Paragraph(" 21", font10));
                cellPage2Header31.HorizontalAlignment = Element.ALIGN_CENTER;
                PdfPCell cellPage2Header32 = new PdfPCell();
                cellPage2Header32.AddElement(new Paragraph(" 02", font10));
                cellPage2Header32.HorizontalAlignment = Element.ALIGN_CENTER;
                PdfPCell cellPage2Header33 = new PdfPCell();
                cellPage2Header33.AddElement(new Paragraph(" NONE ", font8));
                cellPage2Header33.HorizontalAlignment = Element.ALIGN_CENTER;
                PdfPCell cellPage2Header34 = new PdfPCell();
                cellPage2Header34.AddElement(new Paragraph(" 22", font10));
                cellPage2Header34.HorizontalAlignment = Element.ALIGN_CENTER;
                PdfPCell cellPage2Header35 = new PdfPCell();
                cellPage2Header35.AddElement(new Paragraph(" ", font10));
                cellPage2Header35.HorizontalAlignment = Element.ALIGN_CENTER;
                PdfPCell cellPage2Header36 = new PdfPCell();
                cellPage2Header36.AddElement(new Paragraph(" 43", font10));
                cellPage2Header36.HorizontalAlignment = Element.ALIGN_CENTER;
                PdfPCell cellPage2Header37 = new PdfPCell();
                cellPage2Header37.AddElement(new Paragraph(" ", font10));
                cellPage2Header37.HorizontalAlignment = Element.ALIGN_CENTER;

                tablePage2Header3.AddCell(cellPage2Header31);
                tablePage2Header3.AddCell(cellPage2Header32);
                tablePage2Header3.AddCell(cellPage2Header33);
                tablePage2Header3.AddCell(cellPage2Header34);
                tablePage2Header3.AddCell(cellPage2Header35);
                tablePage2Header3.AddCell(cellPage2Header36);
                tablePage2Header3.AddCell(cellPage2Header37);

                float[] widthsTabl17 = new float[] { 5f, 5f, 23.3f, 5f, 28.3f , 5f, 28.3f};
                tablePage2Header3.SetWidths(widthsTabl17);
                doc.Add(tablePage2Header3);

                // The second set of three date headings, again with weights of 33.3. They are
                // followed by an empty seven-column row with the same grouping as the first set.
                PdfPTable tablePage2Header4 = new PdfPTable(3);
                tablePage2Header4.WidthPercentage = 100;
                PdfPCell cellPage2Header41 = new PdfPCell();
                cellPage2Header41.AddElement(new Paragraph("       DATE OF ADVERTISEMENT", font10));
                cellPage2Header41.HorizontalAlignment = Element.ALIGN_CENTER;
                PdfPCell cellPage2Header42 = new PdfPCell();
                cellPage2Header42.AddElement(new Paragraph("       DATE OF REGISTRATION", font10));
                cellPage2Header42.HorizontalAlignment = Element.ALIGN_CENTER;
                PdfPCell cellPage2Header43 = new PdfPCell();
                cellPage2Header43.AddElement(new Paragraph("     DATE OF EXPIRATION", font10));
                cellPage2Header43.HorizontalAlignment = Element.ALIGN_CENTER;

                tablePage2Header4.AddCell(cellPage2Header41);
                tablePage2Header4.AddCell(cellPage2Header42);
                tablePage2Header4.AddCell(cellPage2Header43);

                float[] widthsTabl18 = new float[] { 33.3f, 33.3f, 33.3f };
                tablePage2Header4.SetWidths(widthsTabl18);
               
                doc.Add(tablePage2Header4);

                // Every cell in this row holds only a space. It is kept for the office to fill in
                // under the advertisement, registration and expiry headings.
                PdfPTable tablePage2Header5 = new PdfPTable(7);
                tablePage2Header5.WidthPercentage = 100;
                PdfPCell cellPage2Header51 = new PdfPCell();
                cellPage2Header51.AddElement(new Paragraph(" ", font10));
                cellPage2Header51.HorizontalAlignment = Element.ALIGN_CENTER;
                PdfPCell cellPage2Header52 = new PdfPCell();
                cellPage2Header52.AddElement(new Paragraph(" ", font10));
                cellPage2Header52.HorizontalAlignment = Element.ALIGN_CENTER;
                PdfPCell cellPage2Header53 = new PdfPCell();
                cellPage2Header53.AddElement(new Paragraph(" ", font10));
                cellPage2Header53.HorizontalAlignment = Element.ALIGN_CENTER;
                PdfPCell cellPage2Header54 = new PdfPCell();
                cellPage2Header54.AddElement(new Paragraph(" ", font10));
                cellPage2Header54.HorizontalAlignment = Element.ALIGN_CENTER;
                PdfPCell cellPage2Header55 = new PdfPCell();
                cellPage2Header55.AddElement(new Paragraph(" ", font10));
                cellPage2Header55.HorizontalAlignment = Element.ALIGN_CENTER;
                PdfPCell cellPage2Header56 = new PdfPCell();
                cellPage2Header56.AddElement(new Paragraph(" ", font10));
                cellPage2Header56.HorizontalAlignment = Element.ALIGN_CENTER;
                PdfPCell cellPage2Header57 = new PdfPCell();
                cellPage2Header57.AddElement(new Paragraph(" ", font10));
                cellPage2Header57.HorizontalAlignment = Element.ALIGN_CENTER;

                tablePage2Header5.AddCell(cellPage2Header51);
                tablePage2Header5.AddCell(cellPage2Header52);
                tablePage2Header5.AddCell(cellPage2Header53);
                tablePage2Header5.AddCell(cellPage2Header54);
                tablePage2Header5.AddCell(cellPage2Header55);
                tablePage2Header5.AddCell(cellPage2Header56);
                tablePage2Header5.AddCell(cellPage2Header57);

                float[] widthsTabl19 = new float[] { 5f, 5f, 23.3f, 5f, 28.3f, 5f, 28.3f };
                tablePage2Header5.SetWidths(widthsTabl19);
                doc.Add(tablePage2Header5);

                // Weights of 16.65 for four columns and 33.3 for the last give the running time
                // column twice the width of each other column. The values row that follows repeats
                // these weights.
                PdfPTable tablePage2Header6 = new PdfPTable(5);
                tablePage2Header6.WidthPercentage = 100;
                PdfPCell cellPage2Header61 = new PdfPCell();
                cellPage2Header61.AddElement(new Paragraph("CATEGORY", font10));
                cellPage2Header61.HorizontalAlignment = Element.ALIGN_CENTER;
                PdfPCell cellPage2Header62 = new PdfPCell();
                cellPage2Header62.AddElement(new Paragraph("LANGUAGE", font10));
                cellPage2Header62.HorizontalAlignment = Element.ALIGN_CENTER;
                PdfPCell cellPage2Header63 = new PdfPCell();
                cellPage2Header63.AddElement(new Paragraph("COLOUR", font10));
                cellPage2Header63.HorizontalAlignment = Element.ALIGN_CENTER;
                PdfPCell cellPage2Header64 = new PdfPCell();
                cellPage2Header64.AddElement(new Paragraph("BLACK & WHITE", font10));
                cellPage2Header64.HorizontalAlignment = Element.ALIGN_CENTER;
                PdfPCell cellPage2Header65 = new PdfPCell();
                cellPage2Header65.AddElement(new Paragraph("RUNNING TIME", font10));
                cellPage2Header65.HorizontalAlignment = Element.ALIGN_CENTER;

                tablePage2Header6.AddCell(cellPage2Header61);
                tablePage2Header6.AddCell(cellPage2Header62);
                tablePage2Header6.AddCell(cellPage2Header63);
                tablePage2Header6.AddCell(cellPage2Header64);
                tablePage2Header6.AddCell(cellPage2Header65);

                float[] widthsTabl20 = new float[] { 16.65f, 16.65f, 16.65f, 16.65f, 33.3f };
                tablePage2Header6.SetWidths(widthsTabl20);
                doc.Add(tablePage2Header6);

                PdfPTable tablePage2Header7 = new PdfPTable(5);
                tablePage2Header7.WidthPercentage = 100;
                PdfPCell cellPage2Header71 = new PdfPCell();
                // The values on this sheet use the 6pt font4 instead of the 7pt labels, which
                // leaves more room within the narrower columns.
                cellPage2Header71.AddElement(new Paragraph(rf1Object.category, font4));
                cellPage2Header71.HorizontalAlignment = Element.ALIGN_CENTER;
                PdfPCell cellPage2Header72 = new PdfPCell();
                cellPage2Header72.AddElement(new Paragraph(rf1Object.language, font4));
                cellPage2Header72.HorizontalAlignment = Element.ALIGN_CENTER;
                PdfPCell cellPage2Header73 = new PdfPCell();
                // The same exclusive X marking as on the application page: the isColour value
                // decides which of the two boxes is marked and which gets a blank paragraph.
                if (rf1Object.isColour)
                {
                    cellPage2Header73.AddElement(new Paragraph(" X", font4));
                }
                else 
                {
                    cellPage2Header73.AddElement(new Paragraph(" ", font4));
                }
                cellPage2Header73.HorizontalAlignment = Element.ALIGN_CENTER;
                PdfPCell cellPage2Header74 = new PdfPCell();
                if (!rf1Object.isColour)
                {
                    cellPage2Header74.AddElement(new Paragraph(" X", font4));
                }
                else
                {
                    cellPage2Header74.AddElement(new Paragraph(" ", font4));
                }
                cellPage2Header74.HorizontalAlignment = Element.ALIGN_CENTER;
                PdfPCell cellPage2Header75 = new PdfPCell();
                cellPage2Header75.AddElement(new Paragraph(rf1Object.totalRunningTime, font4));
                cellPage2Header75.HorizontalAlignment = Element.ALIGN_CENTER;

                tablePage2Header7.AddCell(cellPage2Header71);
                tablePage2Header7.AddCell(cellPage2Header72);
                tablePage2Header7.AddCell(cellPage2Header73);
                tablePage2Header7.AddCell(cellPage2Header74);
                tablePage2Header7.AddCell(cellPage2Header75);

                float[] widthsTabl21 = new float[] { 16.65f, 16.65f, 16.65f, 16.65f, 33.3f };
                tablePage2Header7.SetWidths(widthsTabl21);
                doc.Add(tablePage2Header7);
               
                PdfPTable tablePage2Header8 = new PdfPTable(1);
                tablePage2Header8.WidthPercentage = 100;

                // A numbered heading for the applicant list. Weights of 5 and 95 put nearly the
                // full width on the caption.
                PdfPTable tablePage2Header9 = new PdfPTable(2);
                tablePage2Header9.WidthPercentage = 100;
                PdfPCell cellPage2Header91 = new PdfPCell();
                cellPage2Header91.AddElement(new Paragraph("71", font10));
                cellPage2Header91.HorizontalAlignment = Element.ALIGN_CENTER;
                PdfPCell cellPage2Header92 = new PdfPCell();
                cellPage2Header92.AddElement(new Paragraph("FULL NAME(S) OF APPLICANT(S)/OWNER(S)", font10));
                cellPage2Header92.HorizontalAlignment = Element.ALIGN_CENTER;
                
                tablePage2Header9.AddCell(cellPage2Header91);
                tablePage2Header9.AddCell(cellPage2Header92);

                float[] widthsTabl22 = new float[] { 5f, 95f };
                tablePage2Header9.SetWidths(widthsTabl22);
                doc.Add(tablePage2Header9);

                PdfPTable tablePage2ApplGrid = new PdfPTable(1);
                tablePage2ApplGrid.WidthPercentage = 100;
                PdfPCell cellPage2ApplGrid = new PdfPCell();
                // Both branches add each applicant in the 6pt font4 with no spacer paragraphs.
                // Unlike on the application page, the font size on this sheet does not change with
                // the number of applicants.
                if (rf1Object.applicant.Length <= 2)
                {
                    for (int i = 0; i < rf1Object.applicant.Length; i++)
                    {
                        cellPage2ApplGrid.AddElement(new Phrase(cm.ApplicantToString(rf1Object.applicant[i]), font4));
                    }
                }
                else
                {
                    for (int i = 0; i < rf1Object.applicant.Length; i++)
                    {
                        cellPage2ApplGrid.AddElement(new Phrase(cm.ApplicantToString(rf1Object.applicant[i]), font4));
                    }
                }
                cellPage2ApplGrid.HorizontalAlignment = Element.ALIGN_CENTER;
                tablePage2ApplGrid.AddCell(cellPage2ApplGrid);
                doc.Add(tablePage2ApplGrid);

                // A one-space paragraph in the 3pt font1 leaves only a very thin gap before the
                // main title row.
                doc.Add(new Paragraph(" ", font1));

                // The label takes 15% of the width and the title 85%. The per-title rows inside
                // the loop below reuse the same 15/85 split, so title labels line up down the
                // page.
                PdfPTable tablePage2MainTitle = new PdfPTable(2);
                tablePage2MainTitle.WidthPercentage = 100;
                PdfPCell cellPage2MainTitle = new PdfPCell();
                cellPage2MainTitle.AddElement(new Paragraph("MAIN TITLE", font10));
                cellPage2MainTitle.HorizontalAlignment = Element.ALIGN_CENTER;
                PdfPCell cellPage2MainTitle2 = new PdfPCell();
                cellPage2MainTitle2.AddElement(new Paragraph(rf1Object.mainTitle, font10));
                cellPage2MainTitle2.HorizontalAlignment = Element.ALIGN_CENTER;

                tablePage2MainTitle.AddCell(cellPage2MainTitle);
                tablePage2MainTitle.AddCell(cellPage2MainTitle2);

                float[] widthsTabl23 = new float[] { 15f, 85f };
                tablePage2MainTitle.SetWidths(widthsTabl23);
                doc.Add(tablePage2MainTitle);

                // The episode count row uses the bold 9pt font7. Weights of 78 and 22 match the
                // two-column rows inside the loop, so the count sits in the same right-hand column
                // as the dates and running time.
                PdfPTable tablePage2EpisodeNr = new PdfPTable(2);
                tablePage2EpisodeNr.WidthPercentage = 100;
                PdfPCell cellPage2EpisodeNr = new PdfPCell();
                cellPage2EpisodeNr.AddElement(new Paragraph("EPISODE(S)", font7));
                cellPage2EpisodeNr.HorizontalAlignment = Element.ALIGN_CENTER;
                PdfPCell cellPage2EpisodeNr2 = new PdfPCell();
                // The count is the length of the title array. A single film with one title entry
                // shows 1. An empty array shows 0, and the loop below then adds no blocks.
                cellPage2EpisodeNr2.AddElement(new Paragraph(rf1Object.title.Length.ToString(), font7));
                cellPage2EpisodeNr2.HorizontalAlignment = Element.ALIGN_CENTER;

                tablePage2EpisodeNr.AddCell(cellPage2EpisodeNr);
                tablePage2EpisodeNr.AddCell(cellPage2EpisodeNr2);

                float[] widthsTabl24 = new float[] { 78f, 22f };
                tablePage2EpisodeNr.SetWidths(widthsTabl24);
                doc.Add(tablePage2EpisodeNr);

                //Start RF2 for loops for number of episodes
                for (int i = 0; i < rf1Object.title.Length; i++)
                {
                    // Each title entry produces a block of tables in this order: episode title,
                    // author, producer, director, principal players, place and dates of making,
                    // public date and running time, first publication, and storyline. The blocks
                    // follow each other with no page break, so iText breaks pages wherever the
                    // content overflows.
                    PdfPTable tablePage2EpisodeTitle = new PdfPTable(2);
                    tablePage2EpisodeTitle.WidthPercentage = 100;
                    PdfPCell cellPage2EpisodeTitle = new PdfPCell();
                    // The EPISODE TITLE label uses the bold 8pt font5B, which makes each block's
                    // first row stand out from the 7pt labels around it.
                    cellPage2EpisodeTitle.AddElement(new Paragraph("EPISODE TITLE", font5B));
                    cellPage2EpisodeTitle.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellPage2EpisodeTitle2 = new PdfPCell();
                    cellPage2EpisodeTitle2.AddElement(new Paragraph(rf1Object.title[i].titleName, font10));
                    cellPage2EpisodeTitle2.HorizontalAlignment = Element.ALIGN_CENTER;

                    tablePage2EpisodeTitle.AddCell(cellPage2EpisodeTitle);
                    tablePage2EpisodeTitle.AddCell(cellPage2EpisodeTitle2);

                    float[] widthsTabl25 = new float[] { 15f, 85f };
                    tablePage2EpisodeTitle.SetWidths(widthsTabl25);
                    doc.Add(tablePage2EpisodeTitle);

                    // Each role is a label table followed by a value table. The label tables do
                    // not call SetWidths, but a single column spans the full width either way.
                    PdfPTable tablePage2Episode1NameTitle = new PdfPTable(1);
                    tablePage2Episode1NameTitle.WidthPercentage = 100;
                    PdfPCell cellPage2Episode1NameTitle = new PdfPCell();
                    cellPage2Episode1NameTitle.AddElement(new Paragraph("FULL NAME OF AUTHOR(S)", font10));
                    cellPage2Episode1NameTitle.HorizontalAlignment = Element.ALIGN_CENTER;
                    tablePage2Episode1NameTitle.AddCell(cellPage2Episode1NameTitle);
                    doc.Add(tablePage2Episode1NameTitle);

                    PdfPTable tablePage2Episode1Name = new PdfPTable(1);
                    tablePage2Episode1Name.WidthPercentage = 100;
                    PdfPCell cellPage2Episode1Name = new PdfPCell();
                    // Authors go through cm.AuthorToString, while producer, director and players
                    // below go through cm.PlayerToString. Each call receives the whole role array
                    // for this title, so the joining of several names happens inside cm.
                    cellPage2Episode1Name.AddElement(new Paragraph(cm.AuthorToString(rf1Object.title[i].author), font4));
                    cellPage2Episode1Name.HorizontalAlignment = Element.ALIGN_CENTER;
                    tablePage2Episode1Name.AddCell(cellPage2Episode1Name);

                    float[] widthsTabl27 = new float[] { 100f };
                    tablePage2Episode1Name.SetWidths(widthsTabl27);
                    doc.Add(tablePage2Episode1Name);

                    PdfPTable tablePage2Episode2NameTitle = new PdfPTable(1);
                    tablePage2Episode2NameTitle.WidthPercentage = 100;
                    PdfPCell cellPage2Episode2NameTitle = new PdfPCell();
                    cellPage2Episode2NameTitle.AddElement(new Paragraph("FULL NAME OF PRODUCER(S)", font10));
                    cellPage2Episode2NameTitle.HorizontalAlignment = Element.ALIGN_CENTER;
                    tablePage2Episode2NameTitle.AddCell(cellPage2Episode2NameTitle);
                    doc.Add(tablePage2Episode2NameTitle);

                    PdfPTable tablePage2Episode2Name = new PdfPTable(1);
                    tablePage2Episode2Name.WidthPercentage = 100;
                    PdfPCell cellPage2Episode2Name = new PdfPCell();
                    cellPage2Episode2Name.AddElement(new Paragraph(cm.PlayerToString(rf1Object.title[i].producer), font4));
                    cellPage2Episode2Name.HorizontalAlignment = Element.ALIGN_CENTER;
                    tablePage2Episode2Name.AddCell(cellPage2Episode2Name);

                    float[] widthsTabl28 = new float[] { 100f };
                    tablePage2Episode2Name.SetWidths(widthsTabl28);
                    doc.Add(tablePage2Episode2Name);


                    PdfPTable tablePage2Episode3NameTitle = new PdfPTable(1);
                    tablePage2Episode3NameTitle.WidthPercentage = 100;
                    PdfPCell cellPage2Episode3NameTitle = new PdfPCell();
                    cellPage2Episode3NameTitle.AddElement(new Paragraph("FULL NAME OF DIRECTOR(S)", font10));
                    cellPage2Episode3NameTitle.HorizontalAlignment = Element.ALIGN_CENTER;
                    tablePage2Episode3NameTitle.AddCell(cellPage2Episode3NameTitle);
                    doc.Add(tablePage2Episode3NameTitle);

                    PdfPTable tablePage2Episode3Name = new PdfPTable(1);
                    tablePage2Episode3Name.WidthPercentage = 100;
                    PdfPCell cellPage2Episode3Name = new PdfPCell();
                    cellPage2Episode3Name.AddElement(new Paragraph(cm.PlayerToString(rf1Object.title[i].director), font4));
                    cellPage2Episode3Name.HorizontalAlignment = Element.ALIGN_CENTER;
                    tablePage2Episode3Name.AddCell(cellPage2Episode3Name);

                    float[] widthsTabl29 = new float[] { 100f };
                    tablePage2Episode3Name.SetWidths(widthsTabl29);
                    doc.Add(tablePage2Episode3Name);

                    PdfPTable tablePage2Episode4NameTitle = new PdfPTable(1);
                    tablePage2Episode4NameTitle.WidthPercentage = 100;
                    PdfPCell cellPage2Episode4NameTitle = new PdfPCell();
                    cellPage2Episode4NameTitle.AddElement(new Paragraph("PRINCIPAL PLAYER(S)", font10));
                    cellPage2Episode4NameTitle.HorizontalAlignment = Element.ALIGN_CENTER;
                    tablePage2Episode4NameTitle.AddCell(cellPage2Episode4NameTitle);
                    doc.Add(tablePage2Episode4NameTitle);

                    PdfPTable tablePage2Episode4Name = new PdfPTable(1);
                    tablePage2Episode4Name.WidthPercentage = 100;
                    PdfPCell cellPage2Episode4Name = new PdfPCell();
                    cellPage2Episode4Name.AddElement(new Paragraph(cm.PlayerToString(rf1Object.title[i].player), font4));
                    cellPage2Episode4Name.HorizontalAlignment = Element.ALIGN_CENTER;
                    tablePage2Episode4Name.AddCell(cellPage2Episode4Name);

                    float[] widthsTabl30 = new float[] { 100f };
                    tablePage2Episode4Name.SetWidths(widthsTabl30);
                    doc.Add(tablePage2Episode4Name);

                    // Place and date use weights of 78 and 22. Every two-column row in the block
                    // uses the same split, so the right-hand column forms one vertical strip.
                    PdfPTable tablePage2CinemaMade = new PdfPTable(2);
                    tablePage2CinemaMade.WidthPercentage = 100;
                    PdfPCell cellPage2CinemaMade = new PdfPCell();
                    cellPage2CinemaMade.AddElement(new Paragraph("PLACE(S) AT WHICH CINEMATOGRAPH FILM WAS MADE", font10));
                    cellPage2CinemaMade.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellPage2CinemaMade1 = new PdfPCell();
                    cellPage2CinemaMade1.AddElement(new Paragraph("DATE", font10));
                    cellPage2CinemaMade1.HorizontalAlignment = Element.ALIGN_CENTER;

                    tablePage2CinemaMade.AddCell(cellPage2CinemaMade);
                    tablePage2CinemaMade.AddCell(cellPage2CinemaMade1);
                    float[] widthsTabl31 = new float[] { 78f, 22f };
                    tablePage2CinemaMade.SetWidths(widthsTabl31);
                    doc.Add(tablePage2CinemaMade);

                    PdfPTable tablePage2CinemaMade2 = new PdfPTable(2);
                    tablePage2CinemaMade2.WidthPercentage = 100;
                    PdfPCell cellPage2CinemaMade2 = new PdfPCell();
                    // making and firstPublication are read here without null checks, so every
                    // title entry needs both before generation starts.
                    cellPage2CinemaMade2.AddElement(new Paragraph(rf1Object.title[i].making.makingPlace, font4));
                    cellPage2CinemaMade2.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellPage2CinemaMade3 = new PdfPCell();
                    // Both dates pass through cm.CustomizeDate and are joined as From start To end
                    // in one cell. Whatever format CustomizeDate returns for an unset date also
                    // appears here.
                    cellPage2CinemaMade3.AddElement(new Paragraph("From " + cm.CustomizeDate(rf1Object.title[i].making.makingStartDate) + " To " + cm.CustomizeDate(rf1Object.title[i].making.makingEndDate), font4));
                    cellPage2CinemaMade3.HorizontalAlignment = Element.ALIGN_CENTER;

                    tablePage2CinemaMade2.AddCell(cellPage2CinemaMade2);
                    tablePage2CinemaMade2.AddCell(cellPage2CinemaMade3);
                    float[] widthsTabl32 = new float[] { 78f, 22f };
                    tablePage2CinemaMade2.SetWidths(widthsTabl32);
                    doc.Add(tablePage2CinemaMade2);

                    PdfPTable tablePage2CinemaLawPublic = new PdfPTable(2);
                    tablePage2CinemaLawPublic.WidthPercentage = 100;
                    PdfPCell cellPage2CinemaLawPublic = new PdfPCell();
                    cellPage2CinemaLawPublic.AddElement(new Paragraph("DATE ON WHICH CINEMATOGRAPH FILM WAS LAWFULLY MADE AVAILABLE TO THE PUBLIC", font10));
                    cellPage2CinemaLawPublic.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellPage2CinemaLawPublic1 = new PdfPCell();
                    cellPage2CinemaLawPublic1.AddElement(new Paragraph("RUNNING TIME", font10));
                    cellPage2CinemaLawPublic1.HorizontalAlignment = Element.ALIGN_CENTER;

                    tablePage2CinemaLawPublic.AddCell(cellPage2CinemaLawPublic);
                    tablePage2CinemaLawPublic.AddCell(cellPage2CinemaLawPublic1);
                    float[] widthsTabl33 = new float[] { 78f, 22f };
                    tablePage2CinemaLawPublic.SetWidths(widthsTabl33);
                    doc.Add(tablePage2CinemaLawPublic);

                    PdfPTable tablePage2CinemaLawPublic2 = new PdfPTable(2);
                    tablePage2CinemaLawPublic2.WidthPercentage = 100;
                    PdfPCell cellPage2CinemaLawPublic2 = new PdfPCell();
                    // The date the film was made public, and this title's own runningTime, sit
                    // side by side. The value under RUNNING TIME is the title's runningTime, not
                    // the totalRunningTime shown at the top of the sheet.
                    cellPage2CinemaLawPublic2.AddElement(new Paragraph(cm.CustomizeDate(rf1Object.title[i].dateLawfullyPublic), font4));
                    cellPage2CinemaLawPublic2.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellPage2CinemaLawPublic3 = new PdfPCell();
                    cellPage2CinemaLawPublic3.AddElement(new Paragraph(rf1Object.title[i].runningTime, font4));
                    cellPage2CinemaLawPublic3.HorizontalAlignment = Element.ALIGN_CENTER;

                    tablePage2CinemaLawPublic2.AddCell(cellPage2CinemaLawPublic2);
                    tablePage2CinemaLawPublic2.AddCell(cellPage2CinemaLawPublic3);
                    float[] widthsTabl34 = new float[] { 78f, 22f };
                    tablePage2CinemaLawPublic2.SetWidths(widthsTabl34);
                    doc.Add(tablePage2CinemaLawPublic2);

                    PdfPTable tablePage2FirstPub = new PdfPTable(2);
                    tablePage2FirstPub.WidthPercentage = 100;
                    PdfPCell cellPage2FirstPub = new PdfPCell();
                    cellPage2FirstPub.AddElement(new Paragraph("PLACE OF FIRST PUBLICATION", font10));
                    cellPage2FirstPub.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellPage2FirstPub1 = new PdfPCell();
                    cellPage2FirstPub1.AddElement(new Paragraph("DATE", font10));
                    cellPage2FirstPub1.HorizontalAlignment = Element.ALIGN_CENTER;

                    tablePage2FirstPub.AddCell(cellPage2FirstPub);
                    tablePage2FirstPub.AddCell(cellPage2FirstPub1);
                    float[] widthsTabl35 = new float[] { 78f, 22f };
                    tablePage2FirstPub.SetWidths(widthsTabl35);
                    doc.Add(tablePage2FirstPub);

                    PdfPTable tablePage2FirstPub2 = new PdfPTable(2);
                    tablePage2FirstPub2.WidthPercentage = 100;
                    PdfPCell cellPage2FirstPub2 = new PdfPCell();
                    // The place and date of first publication, laid out as the same 78/22 pair as
                    // the making row.
                    cellPage2FirstPub2.AddElement(new Paragraph(rf1Object.title[i].firstPublication.firstPublicationPlace, font4));
                    cellPage2FirstPub2.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellPage2FirstPub3 = new PdfPCell();
                    cellPage2FirstPub3.AddElement(new Paragraph(cm.CustomizeDate(rf1Object.title[i].firstPublication.firstPublicationDate), font4));
                    cellPage2FirstPub3.HorizontalAlignment = Element.ALIGN_CENTER;

                    tablePage2FirstPub2.AddCell(cellPage2FirstPub2);
                    tablePage2FirstPub2.AddCell(cellPage2FirstPub3);
                    float[] widthsTabl36 = new float[] { 78f, 22f };
                    tablePage2FirstPub2.SetWidths(widthsTabl36);
                    doc.Add(tablePage2FirstPub2);

                    PdfPTable tablePage2Storyline = new PdfPTable(1);
                    tablePage2Storyline.WidthPercentage = 100;
                    PdfPCell cellPage2Storyline = new PdfPCell();
                    cellPage2Storyline.AddElement(new Paragraph("STORYLINE", font10));
                    cellPage2Storyline.HorizontalAlignment = Element.ALIGN_CENTER;
                    tablePage2Storyline.AddCell(cellPage2Storyline);
                    doc.Add(tablePage2Storyline);

                    PdfPTable tablePage2Storyline2 = new PdfPTable(1);
                    tablePage2Storyline2.WidthPercentage = 100;
                    PdfPCell cellPage2Storyline2 = new PdfPCell();
                    // The storyline uses the 3pt font3, the smallest size among these fonts, so
                    // that long text stays compact within each block.
                    cellPage2Storyline2.AddElement(new Paragraph(rf1Object.title[i].storyLine, font3));
                    cellPage2Storyline2.HorizontalAlignment = Element.ALIGN_CENTER;
                    tablePage2Storyline2.AddCell(cellPage2Storyline2);
                    doc.Add(tablePage2Storyline2);

                    // A 3pt spacer that separates one title's block from the next.
                    doc.Add(new Paragraph(" ", font1));

                }
                //End RF2 for loops for number of episodes

                PdfPTable tablePage2Header10 = new PdfPTable(2);
                // The address for service closes the register sheet with a 5/95 numbered heading,
                // then the address text from cm.AddressToString in font4.
                tablePage2Header10.WidthPercentage = 100;
                PdfPCell cellPage2Header101 = new PdfPCell();
                cellPage2Header101.AddElement(new Paragraph(" 74", font10));
                cellPage2Header101.HorizontalAlignment = Element.ALIGN_CENTER;
                PdfPCell cellPage2Header102 = new PdfPCell();
                cellPage2Header102.AddElement(new Paragraph(" ADDRESS FOR SERVICE", font10));
                cellPage2Header102.HorizontalAlignment = Element.ALIGN_CENTER;

                tablePage2Header10.AddCell(cellPage2Header101);
                tablePage2Header10.AddCell(cellPage2Header102);

                float[] widthsTabl37 = new float[] { 5f, 95f };
                tablePage2Header10.SetWidths(widthsTabl37);
                doc.Add(tablePage2Header10);

                PdfPTable tablePage2ServiceGrid = new PdfPTable(1);
                tablePage2ServiceGrid.WidthPercentage = 100;
                PdfPCell cellPage2ServiceGrid = new PdfPCell();
                cellPage2ServiceGrid.AddElement(new Phrase(cm.AddressToString(rf1Object.addressForService), font4));
                cellPage2ServiceGrid.HorizontalAlignment = Element.ALIGN_CENTER;
                tablePage2ServiceGrid.AddCell(cellPage2ServiceGrid);
                doc.Add(tablePage2ServiceGrid);

                // Register history (substituted applicants, name changes, assignees and remarks)
                // is printed only when RF2Page2Required finds something in rf2Register. Otherwise
                // the document goes straight to the RF3 page. Inside this block rf2Register is
                // known to be non-null, because the helper returns false for a null register. The
                // arrays inside it can still be null, so each one is checked again.
                if (RF2Page2Required(rf1Object))
                {
                    doc.NewPage();

                    // Each history section is a two-column heading row, with the entry on the left
                    // and DATE REGISTERED on the right, followed by one row of two cells that
                    // holds all the entries. The 78/22 weights repeat the register sheet's split.
                    PdfPTable tablePage2ApplSubstitutedTitle = new PdfPTable(2);
                    tablePage2ApplSubstitutedTitle.WidthPercentage = 100;
                    PdfPCell cellPage2tablePage2ApplSubstituted = new PdfPCell();
                    cellPage2tablePage2ApplSubstituted.AddElement(new Paragraph("APPLICANT(S) SUBSTITUTED", font10));
                    cellPage2tablePage2ApplSubstituted.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellPage2tablePage2ApplSubstituted2 = new PdfPCell();
                    cellPage2tablePage2ApplSubstituted2.AddElement(new Paragraph("DATE REGISTERED", font10));
                    cellPage2tablePage2ApplSubstituted2.HorizontalAlignment = Element.ALIGN_CENTER;

                    tablePage2ApplSubstitutedTitle.AddCell(cellPage2tablePage2ApplSubstituted);
                    tablePage2ApplSubstitutedTitle.AddCell(cellPage2tablePage2ApplSubstituted2);
                    float[] widthsTable38 = new float[] { 78f, 22f };
                    tablePage2ApplSubstitutedTitle.SetWidths(widthsTable38);
                    doc.Add(tablePage2ApplSubstitutedTitle);

                    PdfPTable gridpage2applcationsub = new PdfPTable(2);
                    gridpage2applcationsub.WidthPercentage = 100;
                    PdfPCell cellpage2applcationsub = new PdfPCell();

                    // Names and their registration dates are built as two separate cells from the
                    // same array, in the same order. The nth line in each column therefore belongs
                    // to the same substituted applicant. A null array leaves both cells empty but
                    // still adds them to the row.
                    if (rf1Object.rf2Register.applicantSubstituted != null)
                    {
                        for (int i = 0; i < rf1Object.rf2Register.applicantSubstituted.Length; i++)
                        {
                            cellpage2applcationsub.AddElement(new Phrase(cm.ApplicantToString(rf1Object.rf2Register.applicantSubstituted[i]), font4));
                        }
                    }
                    cellpage2applcationsub.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2applcationsub2 = new PdfPCell();
                    if (rf1Object.rf2Register.applicantSubstituted != null)
                    {
                        for (int i = 0; i < rf1Object.rf2Register.applicantSubstituted.Length; i++)
                        {
                            cellpage2applcationsub2.AddElement(new Phrase(cm.DateRegAppToString(rf1Object.rf2Register.applicantSubstituted[i]), font4));
                        }
                    }
                    cellpage2applcationsub2.HorizontalAlignment = Element.ALIGN_CENTER;

                    gridpage2applcationsub.AddCell(cellpage2applcationsub);
                    gridpage2applcationsub.AddCell(cellpage2applcationsub2);
                    float[] widthsTable39 = new float[] { 78f, 22f };
                    gridpage2applcationsub.SetWidths(widthsTable39);
                    doc.Add(gridpage2applcationsub);

                    PdfPTable tablePage2NameChangedTitle = new PdfPTable(2);
                    tablePage2NameChangedTitle.WidthPercentage = 100;
                    PdfPCell cellPage2tablePage2NameChanged = new PdfPCell();
                    cellPage2tablePage2NameChanged.AddElement(new Paragraph("NAME CHANGED", font10));
                    cellPage2tablePage2NameChanged.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellPage2tablePage2NameChanged2 = new PdfPCell();
                    cellPage2tablePage2NameChanged2.AddElement(new Paragraph("DATE REGISTERED", font10));
                    cellPage2tablePage2NameChanged2.HorizontalAlignment = Element.ALIGN_CENTER;

                    tablePage2NameChangedTitle.AddCell(cellPage2tablePage2NameChanged);
                    tablePage2NameChangedTitle.AddCell(cellPage2tablePage2NameChanged2);
                    float[] widthsTable40 = new float[] { 78f, 22f };
                    tablePage2NameChangedTitle.SetWidths(widthsTable40);
                    doc.Add(tablePage2NameChangedTitle);

                    PdfPTable gridpage2name = new PdfPTable(2);
                    gridpage2name.WidthPercentage = 100;
                    PdfPCell cellpage2name = new PdfPCell();

                    // Name changes follow the same paired layout, using NameChangedToString for
                    // the left column and DateRegNameToString for the dates.
                    if (rf1Object.rf2Register.namesChanged != null)
                    {
                        for (int i = 0; i < rf1Object.rf2Register.namesChanged.Length; i++)
                        {
                            cellpage2name.AddElement(new Phrase(cm.NameChangedToString(rf1Object.rf2Register.namesChanged[i]), font4));
                        }
                    }
                    cellpage2name.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2name2 = new PdfPCell();
                    if (rf1Object.rf2Register.namesChanged != null)
                    {
                        for (int i = 0; i < rf1Object.rf2Register.namesChanged.Length; i++)
                        {
                            cellpage2name2.AddElement(new Phrase(cm.DateRegNameToString(rf1Object.rf2Register.namesChanged[i]), font4));
                        }
                    }
                    cellpage2name2.HorizontalAlignment = Element.ALIGN_CENTER;

                    gridpage2name.AddCell(cellpage2name);
                    gridpage2name.AddCell(cellpage2name2);
                    float[] widthsTable41 = new float[] { 78f, 22f };
                    gridpage2name.SetWidths(widthsTable41);
                    doc.Add(gridpage2name);

                    PdfPTable tablePage2AssigneesTitle = new PdfPTable(2);
                    tablePage2AssigneesTitle.WidthPercentage = 100;
                    PdfPCell cellPage2tablePage2Assignees = new PdfPCell();
                    cellPage2tablePage2Assignees.AddElement(new Paragraph("ASSIGNEE(S)", font10));
                    cellPage2tablePage2Assignees.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellPage2tablePage2Assignees2 = new PdfPCell();
                    cellPage2tablePage2Assignees2.AddElement(new Paragraph("DATE REGISTERED", font10));
                    cellPage2tablePage2Assignees2.HorizontalAlignment = Element.ALIGN_CENTER;

                    tablePage2AssigneesTitle.AddCell(cellPage2tablePage2Assignees);
                    tablePage2AssigneesTitle.AddCell(cellPage2tablePage2Assignees2);
                    float[] widthsTable42 = new float[] { 78f, 22f };
                    tablePage2AssigneesTitle.SetWidths(widthsTable42);
                    doc.Add(tablePage2AssigneesTitle);

                    // Assignees are formatted with the same cm methods as substituted applicants,
                    // ApplicantToString and DateRegAppToString. The only difference is a leading
                    // one-space paragraph in the date column.
                    PdfPTable gridpage2assignees = new PdfPTable(2);
                    gridpage2assignees.WidthPercentage = 100;
                    PdfPCell cellpage2assignees = new PdfPCell();
                    if (rf1Object.rf2Register.assignees != null)
                    {
                        for (int i = 0; i < rf1Object.rf2Register.assignees.Length; i++)
                        {
                            cellpage2assignees.AddElement(new Phrase(cm.ApplicantToString(rf1Object.rf2Register.assignees[i]), font4));
                        }
                    }
                    cellpage2assignees.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2assignees2 = new PdfPCell();
                    cellpage2assignees2.AddElement(new Paragraph(" ", font10));
                    if (rf1Object.rf2Register.assignees != null)
                    {
                        for (int i = 0; i < rf1Object.rf2Register.assignees.Length; i++)
                        {
                            cellpage2assignees2.AddElement(new Phrase(cm.DateRegAppToString(rf1Object.rf2Register.assignees[i]), font4));
                        }
                    }
                    cellpage2assignees2.HorizontalAlignment = Element.ALIGN_CENTER;

                    gridpage2assignees.AddCell(cellpage2assignees);
                    gridpage2assignees.AddCell(cellpage2assignees2);
                    float[] widthsTable43 = new float[] { 78f, 22f };
                    gridpage2assignees.SetWidths(widthsTable43);
                    doc.Add(gridpage2assignees);

                    // The leading spaces push the heading toward the middle of the box. In a cell
                    // filled with AddElement, the cell's HorizontalAlignment does not move the
                    // text.
                    PdfPTable tablePage2Amendments = new PdfPTable(1);
                    tablePage2Amendments.WidthPercentage = 100;
                    PdfPCell cellPage2Amendments = new PdfPCell();
                    cellPage2Amendments.AddElement(new Paragraph("                                                                                   AMENDMENTS, MODIFICATIONS, ETC.", font10));
                    cellPage2Amendments.HorizontalAlignment = Element.ALIGN_CENTER;
                    tablePage2Amendments.AddCell(cellPage2Amendments);
                    doc.Add(tablePage2Amendments);

                    // Six columns with equal weights of 16.6. Each heading is split into two
                    // paragraphs. The first column starts with a blank line so that DOCUMENT lines
                    // up with the second line of the other headings.
                    PdfPTable gridpage2amend = new PdfPTable(6);
                    gridpage2amend.WidthPercentage = 100;
                    PdfPCell cellpage2amend1 = new PdfPCell();
                    cellpage2amend1.AddElement(new Paragraph(" ", font10));
                    cellpage2amend1.AddElement(new Paragraph("  DOCUMENT", font10));
                    cellpage2amend1.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2amend2 = new PdfPCell();
                    cellpage2amend2.AddElement(new Paragraph("    DATE OF", font10));
                    cellpage2amend2.AddElement(new Paragraph("    APPLICATION", font10));
                    cellpage2amend2.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2amend3 = new PdfPCell();
                    cellpage2amend3.AddElement(new Paragraph("    ADVERTISING", font10));
                    cellpage2amend3.AddElement(new Paragraph("     DATE", font10));
                    cellpage2amend3.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2amend4 = new PdfPCell();
                    cellpage2amend4.AddElement(new Paragraph("      OPPOSITION", font10));
                    cellpage2amend4.AddElement(new Paragraph("      DATE", font10));
                    cellpage2amend4.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2amend5 = new PdfPCell();
                    cellpage2amend5.AddElement(new Paragraph("      ALLOWANCE", font10));
                    cellpage2amend5.AddElement(new Paragraph("      OR REFUSAL", font10));
                    cellpage2amend5.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2amend6 = new PdfPCell();
                    cellpage2amend6.AddElement(new Paragraph("       DATE", font10));
                    cellpage2amend6.AddElement(new Paragraph("       OF LATTER", font10));
                    cellpage2amend6.HorizontalAlignment = Element.ALIGN_CENTER;

                    gridpage2amend.AddCell(cellpage2amend1);
                    gridpage2amend.AddCell(cellpage2amend2);
                    gridpage2amend.AddCell(cellpage2amend3);
                    gridpage2amend.AddCell(cellpage2amend4);
                    gridpage2amend.AddCell(cellpage2amend5);
                    gridpage2amend.AddCell(cellpage2amend6);

                    float[] widthsTable44 = new float[] { 16.6f, 16.6f, 16.6f, 16.6f, 16.6f, 16.6f };
                    gridpage2amend.SetWidths(widthsTable44);
                    doc.Add(gridpage2amend);

                    // This table and the next two are blank six-cell rows that give writing space
                    // under the amendment headings. They use the same 16.6 weights so that the
                    // column lines continue straight down.
                    PdfPTable gridpage2amendR1 = new PdfPTable(6);
                    gridpage2amendR1.WidthPercentage = 100;
                    PdfPCell cellpage2amendr11 = new PdfPCell();
                    cellpage2amendr11.AddElement(new Paragraph(" ", font10));
                    cellpage2amendr11.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2amendr12 = new PdfPCell();
                    cellpage2amendr12.AddElement(new Paragraph(" ", font10));
                    cellpage2amendr12.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2amendr13 = new PdfPCell();
                    cellpage2amendr13.AddElement(new Paragraph(" ", font10));
                    cellpage2amendr13.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2amendr14 = new PdfPCell();
                    cellpage2amendr14.AddElement(new Paragraph(" ", font10));
                    cellpage2amendr14.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2amendr15 = new PdfPCell();
                    cellpage2amendr15.AddElement(new Paragraph(" ", font10));
                    cellpage2amendr15.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2amendr16 = new PdfPCell();
                    cellpage2amendr16.AddElement(new Paragraph(" ", font10));
                    cellpage2amendr16.HorizontalAlignment = Element.ALIGN_CENTER;

                    gridpage2amendR1.AddCell(cellpage2amendr11);
                    gridpage2amendR1.AddCell(cellpage2amendr12);
                    gridpage2amendR1.AddCell(cellpage2amendr13);
                    gridpage2amendR1.AddCell(cellpage2amendr14);
                    gridpage2amendR1.AddCell(cellpage2amendr15);
                    gridpage2amendR1.AddCell(cellpage2amendr16);

                    float[] widthsTable45 = new float[] { 16.6f, 16.6f, 16.6f, 16.6f, 16.6f, 16.6f };
                    gridpage2amendR1.SetWidths(widthsTable45);
                    doc.Add(gridpage2amendR1);

                    PdfPTable gridpage2amendR2 = new PdfPTable(6);
                    gridpage2amendR2.WidthPercentage = 100;
                    PdfPCell cellpage2amendr21 = new PdfPCell();
                    cellpage2amendr21.AddElement(new Paragraph(" ", font10));
                    cellpage2amendr21.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2amendr22 = new PdfPCell();
                    cellpage2amendr22.AddElement(new Paragraph(" ", font10));
                    cellpage2amendr22.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2amendr23 = new PdfPCell();
                    cellpage2amendr23.AddElement(new Paragraph(" ", font10));
                    cellpage2amendr23.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2amendr24 = new PdfPCell();
                    cellpage2amendr24.AddElement(new Paragraph(" ", font10));
                    cellpage2amendr24.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2amendr25 = new PdfPCell();
                    cellpage2amendr25.AddElement(new Paragraph(" ", font10));
                    cellpage2amendr25.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2amendr26 = new PdfPCell();
                    cellpage2amendr26.AddElement(new Paragraph(" ", font10));
                    cellpage2amendr26.HorizontalAlignment = Element.ALIGN_CENTER;

                    gridpage2amendR2.AddCell(cellpage2amendr21);
                    gridpage2amendR2.AddCell(cellpage2amendr22);
                    gridpage2amendR2.AddCell(cellpage2amendr23);
                    gridpage2amendR2.AddCell(cellpage2amendr24);
                    gridpage2amendR2.AddCell(cellpage2amendr25);
                    gridpage2amendR2.AddCell(cellpage2amendr26);

                    float[] widthsTable46 = new float[] { 16.6f, 16.6f, 16.6f, 16.6f, 16.6f, 16.6f };
                    gridpage2amendR2.SetWidths(widthsTable46);
                    doc.Add(gridpage2amendR2);


                    PdfPTable gridpage2amendR3 = new PdfPTable(6);
                    gridpage2amendR3.WidthPercentage = 100;
                    PdfPCell cellpage2amendr31 = new PdfPCell();
                    cellpage2amendr31.AddElement(new Paragraph(" ", font10));
                    cellpage2amendr31.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2amendr32 = new PdfPCell();
                    cellpage2amendr32.AddElement(new Paragraph(" ", font10));
                    cellpage2amendr32.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2amendr33 = new PdfPCell();
                    cellpage2amendr33.AddElement(new Paragraph(" ", font10));
                    cellpage2amendr33.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2amendr34 = new PdfPCell();
                    cellpage2amendr34.AddElement(new Paragraph(" ", font10));
                    cellpage2amendr34.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2amendr35 = new PdfPCell();
                    cellpage2amendr35.AddElement(new Paragraph(" ", font10));
                    cellpage2amendr35.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2amendr36 = new PdfPCell();
                    cellpage2amendr36.AddElement(new Paragraph(" ", font10));
                    cellpage2amendr36.HorizontalAlignment = Element.ALIGN_CENTER;

                    gridpage2amendR3.AddCell(cellpage2amendr31);
                    gridpage2amendR3.AddCell(cellpage2amendr32);
                    gridpage2amendR3.AddCell(cellpage2amendr33);
                    gridpage2amendR3.AddCell(cellpage2amendr34);
                    gridpage2amendR3.AddCell(cellpage2amendr35);
                    gridpage2amendR3.AddCell(cellpage2amendr36);

                    float[] widthsTable47 = new float[] { 16.6f, 16.6f, 16.6f, 16.6f, 16.6f, 16.6f };
                    gridpage2amendR3.SetWidths(widthsTable47);
                    doc.Add(gridpage2amendR3);

                    PdfPTable tablePage2Proceed = new PdfPTable(1);
                    tablePage2Proceed.WidthPercentage = 100;
                    PdfPCell cellPage2Proceed = new PdfPCell();
                    cellPage2Proceed.AddElement(new Paragraph("PROCEEDINGS BEFORE", font10));
                    cellPage2Proceed.HorizontalAlignment = Element.ALIGN_CENTER;
                    tablePage2Proceed.AddCell(cellPage2Proceed);
                    doc.Add(tablePage2Proceed);

                    // Seven columns, each weighted 14.2, which is roughly a seventh of the width.
                    // The two tables that follow are blank rows with the same weights, left for
                    // handwritten proceedings.
                    PdfPTable gridpage2proc = new PdfPTable(7);
                    gridpage2proc.WidthPercentage = 100;
                    PdfPCell cellpage2proc1 = new PdfPCell();
                    cellpage2proc1.AddElement(new Paragraph(" NATURE", font10));
                    cellpage2proc1.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2proc2 = new PdfPCell();
                    cellpage2proc2.AddElement(new Paragraph(" TAKEN BY", font10));
                    cellpage2proc2.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2proc3 = new PdfPCell();
                    cellpage2proc3.AddElement(new Paragraph(" AGAINST", font10));
                    cellpage2proc3.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2proc4 = new PdfPCell();
                    cellpage2proc4.AddElement(new Paragraph(" DATE COMMENCED", font10));
                    cellpage2proc4.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2proc5 = new PdfPCell();
                    cellpage2proc5.AddElement(new Paragraph(" DATE OF ORDER", font10));
                    cellpage2proc5.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2proc6 = new PdfPCell();
                    cellpage2proc6.AddElement(new Paragraph(" APPEALS TO SUPREME COURT TPD/AD", font10));
                    cellpage2proc6.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2proc7 = new PdfPCell();
                    cellpage2proc7.AddElement(new Paragraph(" DATE WITHDRAWN", font10));
                    cellpage2proc7.HorizontalAlignment = Element.ALIGN_CENTER;

                    gridpage2proc.AddCell(cellpage2proc1);
                    gridpage2proc.AddCell(cellpage2proc2);
                    gridpage2proc.AddCell(cellpage2proc3);
                    gridpage2proc.AddCell(cellpage2proc4);
                    gridpage2proc.AddCell(cellpage2proc5);
                    gridpage2proc.AddCell(cellpage2proc6);
                    gridpage2proc.AddCell(cellpage2proc7);

                    float[] widthsTable48 = new float[] { 14.2f, 14.2f, 14.2f, 14.2f, 14.2f, 14.2f, 14.2f };
                    gridpage2proc.SetWidths(widthsTable48);
                    doc.Add(gridpage2proc);

                    PdfPTable gridpage2procr2 = new PdfPTable(7);
                    gridpage2procr2.WidthPercentage = 100;
                    PdfPCell cellpage2procr21 = new PdfPCell();
                    cellpage2procr21.AddElement(new Paragraph(" ", font10));
                    cellpage2procr21.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2procr22 = new PdfPCell();
                    cellpage2procr22.AddElement(new Paragraph(" ", font10));
                    cellpage2procr22.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2procr23 = new PdfPCell();
                    cellpage2procr23.AddElement(new Paragraph(" ", font10));
                    cellpage2procr23.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2procr24 = new PdfPCell();
                    cellpage2procr24.AddElement(new Paragraph(" ", font10));
                    cellpage2procr24.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2procr25 = new PdfPCell();
                    cellpage2procr25.AddElement(new Paragraph(" ", font10));
                    cellpage2procr25.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2procr26 = new PdfPCell();
                    cellpage2procr26.AddElement(new Paragraph(" ", font10));
                    cellpage2procr26.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2procr27 = new PdfPCell();
                    cellpage2procr27.AddElement(new Paragraph(" ", font10));
                    cellpage2procr27.HorizontalAlignment = Element.ALIGN_CENTER;

                    gridpage2procr2.AddCell(cellpage2procr21);
                    gridpage2procr2.AddCell(cellpage2procr22);
                    gridpage2procr2.AddCell(cellpage2procr23);
                    gridpage2procr2.AddCell(cellpage2procr24);
                    gridpage2procr2.AddCell(cellpage2procr25);
                    gridpage2procr2.AddCell(cellpage2procr26);
                    gridpage2procr2.AddCell(cellpage2procr27);

                    float[] widthsTable49 = new float[] { 14.2f, 14.2f, 14.2f, 14.2f, 14.2f, 14.2f, 14.2f };
                    gridpage2procr2.SetWidths(widthsTable49);
                    doc.Add(gridpage2procr2);

                    PdfPTable gridpage2procr3 = new PdfPTable(7);
                    gridpage2procr3.WidthPercentage = 100;
                    PdfPCell cellpage2procr31 = new PdfPCell();
                    cellpage2procr31.AddElement(new Paragraph(" ", font10));
                    cellpage2procr31.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2procr32 = new PdfPCell();
                    cellpage2procr32.AddElement(new Paragraph(" ", font10));
                    cellpage2procr32.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2procr33 = new PdfPCell();
                    cellpage2procr33.AddElement(new Paragraph(" ", font10));
                    cellpage2procr33.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2procr34 = new PdfPCell();
                    cellpage2procr34.AddElement(new Paragraph(" ", font10));
                    cellpage2procr34.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2procr35 = new PdfPCell();
                    cellpage2procr35.AddElement(new Paragraph(" ", font10));
                    cellpage2procr35.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2procr36 = new PdfPCell();
                    cellpage2procr36.AddElement(new Paragraph(" ", font10));
                    cellpage2procr36.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2procr37 = new PdfPCell();
                    cellpage2procr37.AddElement(new Paragraph(" ", font10));
                    cellpage2procr37.HorizontalAlignment = Element.ALIGN_CENTER;

                    gridpage2procr3.AddCell(cellpage2procr31);
                    gridpage2procr3.AddCell(cellpage2procr32);
                    gridpage2procr3.AddCell(cellpage2procr33);
                    gridpage2procr3.AddCell(cellpage2procr34);
                    gridpage2procr3.AddCell(cellpage2procr35);
                    gridpage2procr3.AddCell(cellpage2procr36);
                    gridpage2procr3.AddCell(cellpage2procr37);

                    float[] widthsTable50 = new float[] { 14.2f, 14.2f, 14.2f, 14.2f, 14.2f, 14.2f, 14.2f };
                    gridpage2procr3.SetWidths(widthsTable50);
                    doc.Add(gridpage2procr3);

                    // The spaces position the LICENSES heading. The four tables below are blank
                    // rows with no column captions. They use weights of 14.2, 57.1, 14.2 and 14.2,
                    // which gives the second column about 57% of the width.
                    PdfPTable tablePage2Licences = new PdfPTable(1);
                    tablePage2Licences.WidthPercentage = 100;
                    PdfPCell cellPage2Licences = new PdfPCell();
                    cellPage2Licences.AddElement(new Paragraph("                                                                                                                              LICENSES", font10));
                    cellPage2Licences.HorizontalAlignment = Element.ALIGN_CENTER;
                    tablePage2Licences.AddCell(cellPage2Licences);
                    doc.Add(tablePage2Licences);

                    PdfPTable gridpage2lic = new PdfPTable(4);
                    gridpage2lic.WidthPercentage = 100;
                    PdfPCell cellpage2lic1 = new PdfPCell();
                    cellpage2lic1.AddElement(new Paragraph(" ", font10));
                    cellpage2lic1.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2lic2 = new PdfPCell();
                    cellpage2lic2.AddElement(new Paragraph(" ", font10));
                    cellpage2lic2.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2lic3 = new PdfPCell();
                    cellpage2lic3.AddElement(new Paragraph(" ", font10));
                    cellpage2lic3.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2lic4 = new PdfPCell();
                    cellpage2lic4.AddElement(new Paragraph(" ", font10));
                    cellpage2lic4.HorizontalAlignment = Element.ALIGN_CENTER;

                    gridpage2lic.AddCell(cellpage2lic1);
                    gridpage2lic.AddCell(cellpage2lic2);
                    gridpage2lic.AddCell(cellpage2lic3);
                    gridpage2lic.AddCell(cellpage2lic4);

                    float[] widthsTable51 = new float[] { 14.2f, 57.1f, 14.2f, 14.2f };
                    gridpage2lic.SetWidths(widthsTable51);
                    doc.Add(gridpage2lic);

                    PdfPTable gridpage2lic2 = new PdfPTable(4);
                    gridpage2lic2.WidthPercentage = 100;
                    PdfPCell cellpage2lic21 = new PdfPCell();
                    cellpage2lic21.AddElement(new Paragraph(" ", font10));
                    cellpage2lic21.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2lic22 = new PdfPCell();
                    cellpage2lic22.AddElement(new Paragraph(" ", font10));
                    cellpage2lic22.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2lic23 = new PdfPCell();
                    cellpage2lic23.AddElement(new Paragraph(" ", font10));
                    cellpage2lic23.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2lic24 = new PdfPCell();
                    cellpage2lic24.AddElement(new Paragraph(" ", font10));
                    cellpage2lic24.HorizontalAlignment = Element.ALIGN_CENTER;

                    gridpage2lic2.AddCell(cellpage2lic21);
                    gridpage2lic2.AddCell(cellpage2lic22);
                    gridpage2lic2.AddCell(cellpage2lic23);
                    gridpage2lic2.AddCell(cellpage2lic24);

                    float[] widthsTable52 = new float[] { 14.2f, 57.1f, 14.2f, 14.2f };
                    gridpage2lic2.SetWidths(widthsTable52);
                    doc.Add(gridpage2lic2);

                    PdfPTable gridpage2lic3 = new PdfPTable(4);
                    gridpage2lic3.WidthPercentage = 100;
                    PdfPCell cellpage2lic31 = new PdfPCell();
                    cellpage2lic31.AddElement(new Paragraph(" ", font10));
                    cellpage2lic31.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2lic32 = new PdfPCell();
                    cellpage2lic32.AddElement(new Paragraph(" ", font10));
                    cellpage2lic32.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2lic33 = new PdfPCell();
                    cellpage2lic33.AddElement(new Paragraph(" ", font10));
                    cellpage2lic33.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2lic34 = new PdfPCell();
                    cellpage2lic34.AddElement(new Paragraph(" ", font10));
                    cellpage2lic34.HorizontalAlignment = Element.ALIGN_CENTER;

                    gridpage2lic3.AddCell(cellpage2lic31);
                    gridpage2lic3.AddCell(cellpage2lic32);
                    gridpage2lic3.AddCell(cellpage2lic33);
                    gridpage2lic3.AddCell(cellpage2lic34);

                    float[] widthsTable53 = new float[] { 14.2f, 57.1f, 14.2f, 14.2f };
                    gridpage2lic3.SetWidths(widthsTable53);
                    doc.Add(gridpage2lic3);

                    PdfPTable gridpage2lic4 = new PdfPTable(4);
                    gridpage2lic4.WidthPercentage = 100;
                    PdfPCell cellpage2lic41 = new PdfPCell();
                    cellpage2lic41.AddElement(new Paragraph(" ", font10));
                    cellpage2lic41.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2lic42 = new PdfPCell();
                    cellpage2lic42.AddElement(new Paragraph(" ", font10));
                    cellpage2lic42.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2lic43 = new PdfPCell();
                    cellpage2lic43.AddElement(new Paragraph(" ", font10));
                    cellpage2lic43.HorizontalAlignment = Element.ALIGN_CENTER;
                    PdfPCell cellpage2lic44 = new PdfPCell();
                    cellpage2lic44.AddElement(new Paragraph(" ", font10));
                    cellpage2lic44.HorizontalAlignment = Element.ALIGN_CENTER;

                    gridpage2lic4.AddCell(cellpage2lic41);
                    gridpage2lic4.AddCell(cellpage2lic42);
                    gridpage2lic4.AddCell(cellpage2lic43);
                    gridpage2lic4.AddCell(cellpage2lic44);

                    float[] widthsTable54 = new float[] { 14.2f, 57.1f, 14.2f, 14.2f };
                    gridpage2lic4.SetWidths(widthsTable54);
                    doc.Add(gridpage2lic4);


                    // The marks heading is followed by rf2Register.remarks. The REMARKS (FOR
                    // OFFICE USE ONLY) heading after it is followed only by blank rows.
                    PdfPTable tablePage2AnyMarks = new PdfPTable(1);
                    tablePage2AnyMarks.WidthPercentage = 100;
                    PdfPCell cellPage2AnyMarks = new PdfPCell();
                    cellPage2AnyMarks.AddElement(new Paragraph("ANY MARKS, INCLUDING TRADE MARKS OR ANY FEATURES OF THE CINEMATOGRAPHIC FILM", font10));
                    cellPage2AnyMarks.HorizontalAlignment = Element.ALIGN_CENTER;
                    tablePage2AnyMarks.AddCell(cellPage2AnyMarks);
                    doc.Add(tablePage2AnyMarks);

                    PdfPTable gridpage2Remarks1 = new PdfPTable(1);
                    gridpage2Remarks1.WidthPercentage = 100;
                    PdfPCell cellpage2Remarks1 = new PdfPCell();
                    cellpage2Remarks1.AddElement(new Paragraph(rf1Object.rf2Register.remarks, font10));
                    cellpage2Remarks1.HorizontalAlignment = Element.ALIGN_CENTER;
                    gridpage2Remarks1.AddCell(cellpage2Remarks1);
                    doc.Add(gridpage2Remarks1);

                    PdfPTable tablePage2Remarks = new PdfPTable(1);
                    tablePage2Remarks.WidthPercentage = 100;
                    PdfPCell cellPage2Remarks = new PdfPCell();
                    cellPage2Remarks.AddElement(new Paragraph("REMARKS (FOR OFFICE USE ONLY):", font10));
                    cellPage2Remarks.HorizontalAlignment = Element.ALIGN_CENTER;
                    tablePage2Remarks.AddCell(cellPage2Remarks);
                    doc.Add(tablePage2Remarks);

                    // This table and the following ones make eight single-space rows in total.
                    // They are empty lined space for office remarks and the last content on the
                    // continuation page.
                    PdfPTable gridpage2Remarks2 = new PdfPTable(1);
                    gridpage2Remarks2.WidthPercentage = 100;
                    PdfPCell cellpage2Remarks2 = new PdfPCell();
                    cellpage2Remarks2.AddElement(new Paragraph(" ", font10));
                    cellpage2Remarks2.HorizontalAlignment = Element.ALIGN_CENTER;
                    gridpage2Remarks2.AddCell(cellpage2Remarks2);
                    doc.Add(gridpage2Remarks2);

                    PdfPTable gridpage2Remarks3 = new PdfPTable(1);
                    gridpage2Remarks3.WidthPercentage = 100;
                    PdfPCell cellpage2Remarks3 = new PdfPCell();
                    cellpage2Remarks3.AddElement(new Paragraph(" ", font10));
                    cellpage2Remarks3.HorizontalAlignment = Element.ALIGN_CENTER;
                    gridpage2Remarks3.AddCell(cellpage2Remarks3);
                    doc.Add(gridpage2Remarks3);

                    PdfPTable gridpage2Remarks4 = new PdfPTable(1);
                    gridpage2Remarks4.WidthPercentage = 100;
                    PdfPCell cellpage2Remarks4 = new PdfPCell();
                    cellpage2Remarks4.AddElement(new Paragraph(" ", font10));
                    cellpage2Remarks4.HorizontalAlignment = Element.ALIGN_CENTER;
                    gridpage2Remarks4.AddCell(cellpage2Remarks4);
                    doc.Add(gridpage2Remarks4);

                    PdfPTable gridpage2Remarks6 = new PdfPTable(1);
                    gridpage2Remarks6.WidthPercentage = 100;
                    PdfPCell cellpage2Remarks6 = new PdfPCell();
                    cellpage2Remarks6.AddElement(new Paragraph(" ", font10));
                    cellpage2Remarks6.HorizontalAlignment = Element.ALIGN_CENTER;
                    gridpage2Remarks6.AddCell(cellpage2Remarks6);
                    doc.Add(gridpage2Remarks6);

                    PdfPTable gridpage2Remarks7 = new PdfPTable(1);
                    gridpage2Remarks7.WidthPercentage = 100;
                    PdfPCell cellpage2Remarks7 = new PdfPCell();
                    cellpage2Remarks7.AddElement(new Paragraph(" ", font10));
                    cellpage2Remarks7.HorizontalAlignment = Element.ALIGN_CENTER;
                    gridpage2Remarks7.AddCell(cellpage2Remarks7);
                    doc.Add(gridpage2Remarks7);

                    PdfPTable gridpage2Remarks8 = new PdfPTable(1);
                    gridpage2Remarks8.WidthPercentage = 100;
                    PdfPCell cellpage2Remarks8 = new PdfPCell();
                    cellpage2Remarks8.AddElement(new Paragraph(" ", font10));
                    cellpage2Remarks8.HorizontalAlignment = Element.ALIGN_CENTER;
                    gridpage2Remarks8.AddCell(cellpage2Remarks8);
                    doc.Add(gridpage2Remarks8);

                    PdfPTable gridpage2Remarks9 = new PdfPTable(1);
                    gridpage2Remarks9.WidthPercentage = 100;
                    PdfPCell cellpage2Remarks9 = new PdfPCell();
                    cellpage2Remarks9.AddElement(new Paragraph(" ", font10));
                    cellpage2Remarks9.HorizontalAlignment = Element.ALIGN_CENTER;
                    gridpage2Remarks9.AddCell(cellpage2Remarks9);
                    doc.Add(gridpage2Remarks9);

                    PdfPTable gridpage2Remarks10 = new PdfPTable(1);
                    gridpage2Remarks10.WidthPercentage = 100;
                    PdfPCell cellpage2Remarks10 = new PdfPCell();
                    cellpage2Remarks10.AddElement(new Paragraph(" ", font10));
                    cellpage2Remarks10.HorizontalAlignment = Element.ALIGN_CENTER;
                    gridpage2Remarks10.AddCell(cellpage2Remarks10);
                    doc.Add(gridpage2Remarks10);
                }
                #endregion
                #region Page 3

                // Starts the RF3 publication particulars page. Whether or not the continuation
                // page was printed, RF3 begins on a new page.
                doc.NewPage();

                // Page 3 is built in two passes. All of its tables are created and filled first,
                // then the block further down adds them to the document in a fixed order with thin
                // font2 spacers in between. A table created here but not listed in that block
                // would never appear in the output.
                PdfPTable tablePage3Header = new PdfPTable(1);
                tablePage3Header.DefaultCell.Border = Rectangle.NO_BORDER;
                tablePage3Header.WidthPercentage = 100;
                tablePage3Header.HorizontalAlignment = Element.ALIGN_CENTER;

                PdfPCell cellPage3Header = new PdfPCell();
                cellPage3Header.VerticalAlignment = Element.ALIGN_CENTER;
                Paragraph p3 = new Paragraph("FORM RF3", font10);
                p3.Alignment = Element.ALIGN_RIGHT;
                cellPage3Header.AddElement(p3);
                Paragraph p31 = new Paragraph("REPUBLIC OF SOUTH AFRICA", font10);
                p31.Alignment = Element.ALIGN_CENTER;
                cellPage3Header.AddElement(p31);
                Paragraph p32 = new Paragraph("REGISTRATION OF COPYRIGHT IN CINEMATOGRAPHY FILMS ACT, 1977", font10);
                p32.Alignment = Element.ALIGN_CENTER;
                cellPage3Header.AddElement(p32);
                Paragraph p33 = new Paragraph("PUBLICATION PARTICULARS AND ABSTRACT", font5B);
                p33.Alignment = Element.ALIGN_CENTER;
                cellPage3Header.AddElement(p33);
                Paragraph p34 = new Paragraph(" ", font5B);
                p34.Alignment = Element.ALIGN_CENTER;
                cellPage3Header.AddElement(p34);
                Paragraph p35 = new Paragraph("(Section 7 (1) - Regulation 9 (1) (f),10 and 14(3))", font5B);
                p35.Alignment = Element.ALIGN_CENTER;
                cellPage3Header.AddElement(p35);


                cellPage3Header.Border = Rectangle.NO_BORDER;
                cellPage3Header.HorizontalAlignment = Element.ALIGN_CENTER;
                tablePage3Header.AddCell(cellPage3Header);

                // From here on the tables set DefaultCell.Border to NO_BORDER. That template
                // applies only to cells that AddCell creates from text or phrases. The PdfPCell
                // objects added below keep their own outlines, so these boxes are still framed.
                PdfPTable tablePage3Header2 = new PdfPTable(3);
                tablePage3Header2.DefaultCell.Border = Rectangle.NO_BORDER;
                tablePage3Header2.WidthPercentage = 100;
                tablePage3Header2.HorizontalAlignment = Element.ALIGN_LEFT;
                PdfPCell cellPage3Header2 = new PdfPCell();

                cellPage3Header2.VerticalAlignment = Element.ALIGN_CENTER;
                cellPage3Header2.AddElement(new Paragraph("OFFICIAL APPLICATION NO. ", font5));

                PdfPCell cellPage3Header3 = new PdfPCell();
                
                cellPage3Header3.HorizontalAlignment = Element.ALIGN_CENTER;
                cellPage3Header3.AddElement(new Paragraph("LODGING DATE", font5));

                PdfPCell cellPage3Header4 = new PdfPCell();
                
                cellPage3Header4.AddElement(new Paragraph("ACCEPTING DATE ", font5));
                cellPage3Header4.VerticalAlignment = Element.ALIGN_RIGHT;

                tablePage3Header2.AddCell(cellPage3Header2);
                tablePage3Header2.AddCell(cellPage3Header3);
                tablePage3Header2.AddCell(cellPage3Header4);

                float[] widthsTable55 = new float[] { 33f, 33f, 33f };
                tablePage3Header2.SetWidths(widthsTable55);

                // Weights of 3, 3, 27, 3, 30, 3 and 30 form three groups of 33 (3 + 3 + 27 and 3 +
                // 30 twice). This lines the seven boxes up under the three 33-weight headings
                // above.
                PdfPTable tablePage3Header3 = new PdfPTable(7);
                tablePage3Header3.DefaultCell.Border = Rectangle.NO_BORDER;
                tablePage3Header3.WidthPercentage = 100;
                tablePage3Header3.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellPage3Header5 = new PdfPCell();
                cellPage3Header5.VerticalAlignment = Element.ALIGN_CENTER;
                cellPage3Header5.AddElement(new Paragraph("21", font5));
                PdfPCell cellPage3Header6 = new PdfPCell();
               
                cellPage3Header6.HorizontalAlignment = Element.ALIGN_CENTER;
                cellPage3Header6.AddElement(new Paragraph("02", font5));
                PdfPCell cellPage3Header7 = new PdfPCell();
               
                cellPage3Header7.AddElement(new Paragraph(" NONE ", font8));
                cellPage3Header7.VerticalAlignment = Element.ALIGN_RIGHT;
                PdfPCell cellPage3Header8 = new PdfPCell();
               
                cellPage3Header8.VerticalAlignment = Element.ALIGN_CENTER;
                cellPage3Header8.AddElement(new Paragraph("22", font5));
                PdfPCell cellPage3Header9 = new PdfPCell();
               
                cellPage3Header9.HorizontalAlignment = Element.ALIGN_CENTER;
                cellPage3Header9.AddElement(new Paragraph(" ", font5));
                PdfPCell cellPage3Header10 = new PdfPCell();
                
                cellPage3Header10.AddElement(new Paragraph("43", font5));
                cellPage3Header10.VerticalAlignment = Element.ALIGN_RIGHT;
                PdfPCell cellPage3Header11 = new PdfPCell();
                
                cellPage3Header11.AddElement(new Paragraph(" ", font5));
                cellPage3Header11.VerticalAlignment = Element.ALIGN_RIGHT;
                
                tablePage3Header3.AddCell(cellPage3Header5);
                tablePage3Header3.AddCell(cellPage3Header6);
                tablePage3Header3.AddCell(cellPage3Header7);
                tablePage3Header3.AddCell(cellPage3Header8);
                tablePage3Header3.AddCell(cellPage3Header9);
                tablePage3Header3.AddCell(cellPage3Header10);
                tablePage3Header3.AddCell(cellPage3Header11);

                float[] widthsTable56 = new float[] { 3f, 3f, 27f, 3f, 30f, 3f, 30f };
                tablePage3Header3.SetWidths(widthsTable56);

                PdfPTable tablePage3Header4 = new PdfPTable(2);
                tablePage3Header4.DefaultCell.Border = Rectangle.NO_BORDER;
                tablePage3Header4.WidthPercentage = 100;
                tablePage3Header4.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellPage3Header12 = new PdfPCell();
                cellPage3Header12.VerticalAlignment = Element.ALIGN_CENTER;
                cellPage3Header12.AddElement(new Paragraph("DATES(S) AND PLACES(S) AT WHICH CINEMATOGRAPHY FILM WAS MADE", font5B));
                
                PdfPCell cellPage3Header13 = new PdfPCell();
               
                cellPage3Header13.HorizontalAlignment = Element.ALIGN_CENTER;
                cellPage3Header13.AddElement(new Paragraph("DATE AND PLACE OF FIRST PUBLICATION", font5B));
               
                tablePage3Header4.AddCell(cellPage3Header12);
                tablePage3Header4.AddCell(cellPage3Header13);

                float[] widthsTable57 = new float[] { 50f, 50f };
                tablePage3Header4.SetWidths(widthsTable57);

                // Weights of 3, 47, 3 and 47 split the row into two halves of 50. This matches the
                // 50/50 headings above: making dates and places on the left, first publication on
                // the right.
                PdfPTable tablePage3Header5 = new PdfPTable(4);
                tablePage3Header5.DefaultCell.Border = Rectangle.NO_BORDER;
                tablePage3Header5.WidthPercentage = 100;
                tablePage3Header5.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellPage3Header14 = new PdfPCell();
                cellPage3Header14.VerticalAlignment = Element.ALIGN_CENTER;
                cellPage3Header14.AddElement(new Paragraph(" ", font5));
                PdfPCell cellPage3Header15 = new PdfPCell();
               
                cellPage3Header15.HorizontalAlignment = Element.ALIGN_CENTER;
                // DatesPlacesMade returns one line per title entry. For a series, every episode's
                // making dates and place are listed together in this single cell.
                cellPage3Header15.AddElement(new Paragraph(DatesPlacesMade(rf1Object.title), font5));
                
                PdfPCell cellPage3Header16 = new PdfPCell();
                
                cellPage3Header16.AddElement(new Paragraph(" ", font5));
                cellPage3Header16.VerticalAlignment = Element.ALIGN_RIGHT;
                PdfPCell cellPage3Header17 = new PdfPCell();
                
                cellPage3Header17.AddElement(new Paragraph(DatesPlacesFirstPub(rf1Object.title), font5));
                cellPage3Header17.VerticalAlignment = Element.ALIGN_RIGHT;
                
                tablePage3Header5.AddCell(cellPage3Header14);
                tablePage3Header5.AddCell(cellPage3Header15);
                tablePage3Header5.AddCell(cellPage3Header16);
                tablePage3Header5.AddCell(cellPage3Header17);

                float[] widthsTable58 = new float[] { 3f, 47f, 3f, 47f };
                tablePage3Header5.SetWidths(widthsTable58);


                PdfPTable tablePage3Header6 = new PdfPTable(2);
                tablePage3Header6.DefaultCell.Border = Rectangle.NO_BORDER;
                tablePage3Header6.WidthPercentage = 100;
                tablePage3Header6.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellPage3Header18 = new PdfPCell();
                cellPage3Header18.VerticalAlignment = Element.ALIGN_CENTER;
                cellPage3Header18.AddElement(new Paragraph("71 ", font5));
                PdfPCell cellPage3Header19 = new PdfPCell();
               
                cellPage3Header19.HorizontalAlignment = Element.ALIGN_CENTER;
                cellPage3Header19.AddElement(new Paragraph(" FULL NAME(S) OF APPLICANT(S)", font5B));
                
                tablePage3Header6.AddCell(cellPage3Header18);
                tablePage3Header6.AddCell(cellPage3Header19);

                float[] widthsTable60 = new float[] { 3f, 97f };
                tablePage3Header6.SetWidths(widthsTable60);

                // Unlike on the earlier pages, applicants here are always printed in the 8pt font5
                // with no spacer paragraphs, whatever their number.
                PdfPTable tablePage3Header7 = new PdfPTable(1);
                tablePage3Header7.DefaultCell.Border = Rectangle.NO_BORDER;
                tablePage3Header7.WidthPercentage = 100;
                tablePage3Header7.HorizontalAlignment = Element.ALIGN_LEFT;
                PdfPCell cellPage3Header20 = new PdfPCell();
                cellPage3Header20.VerticalAlignment = Element.ALIGN_CENTER;
                for (int i = 0; i < rf1Object.applicant.Length; i++)
                {
                    cellPage3Header20.AddElement(new Phrase(cm.ApplicantToString(rf1Object.applicant[i]), font5));
                }

                tablePage3Header7.AddCell(cellPage3Header20);

                float[] widthsTable61 = new float[] { 100f };
                tablePage3Header7.SetWidths(widthsTable61);

                PdfPTable tablePage3Header8 = new PdfPTable(1);
                tablePage3Header8.DefaultCell.Border = Rectangle.NO_BORDER;
                tablePage3Header8.WidthPercentage = 100;
                tablePage3Header8.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellPage3Header21 = new PdfPCell();
                cellPage3Header21.VerticalAlignment = Element.ALIGN_CENTER;
                cellPage3Header21.AddElement(new Paragraph("FULL NAME OF AUTHOR", font5B));

                tablePage3Header8.AddCell(cellPage3Header21);

                float[] widthsTable62 = new float[] { 100f };
                tablePage3Header8.SetWidths(widthsTable62);

                PdfPTable tablePage3Header9 = new PdfPTable(1);
                tablePage3Header9.DefaultCell.Border = Rectangle.NO_BORDER;
                tablePage3Header9.WidthPercentage = 100;
                tablePage3Header9.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellPage3Header22 = new PdfPCell();
                cellPage3Header22.VerticalAlignment = Element.ALIGN_CENTER;
                // PlayersToString with "author" gathers the authors of every title into one
                // paragraph, with their contact details included. The producer and director rows
                // below list names only.
                cellPage3Header22.AddElement(new Paragraph(PlayersToString(rf1Object.title, "author"), font5));

                tablePage3Header9.AddCell(cellPage3Header22);

                float[] widthsTable63 = new float[] { 100f };
                tablePage3Header9.SetWidths(widthsTable63);

                PdfPTable tablePage3Header10 = new PdfPTable(2);
                tablePage3Header10.DefaultCell.Border = Rectangle.NO_BORDER;
                tablePage3Header10.WidthPercentage = 100;
                tablePage3Header10.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellPage3Header23 = new PdfPCell();
                cellPage3Header23.VerticalAlignment = Element.ALIGN_CENTER;
                cellPage3Header23.AddElement(new Paragraph("FULL NAME OF PRODUCER", font5B));
                PdfPCell cellPage3Header24 = new PdfPCell();
               
                cellPage3Header24.HorizontalAlignment = Element.ALIGN_CENTER;
                cellPage3Header24.AddElement(new Paragraph("FULL NAME OF DIRECTOR ", font5B));

                tablePage3Header10.AddCell(cellPage3Header23);
                tablePage3Header10.AddCell(cellPage3Header24);

                float[] widthsTable64 = new float[] { 50f, 50f };
                tablePage3Header10.SetWidths(widthsTable64);

                // Producer and director names sit side by side in two equal halves. Each is the
                // semicolon-joined list across all titles, built by PlayersToString.
                PdfPTable tablePage3Header11 = new PdfPTable(2);
                tablePage3Header11.DefaultCell.Border = Rectangle.NO_BORDER;
                tablePage3Header11.WidthPercentage = 100;
                tablePage3Header11.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellPage3Header25 = new PdfPCell();
                cellPage3Header25.VerticalAlignment = Element.ALIGN_CENTER;
                cellPage3Header25.AddElement(new Paragraph(PlayersToString(rf1Object.title, "producer"), font5));
                PdfPCell cellPage3Header26 = new PdfPCell();
               
                cellPage3Header26.HorizontalAlignment = Element.ALIGN_CENTER;
                cellPage3Header26.AddElement(new Paragraph(PlayersToString(rf1Object.title, "director"), font5));
               
                tablePage3Header11.AddCell(cellPage3Header25);
                tablePage3Header11.AddCell(cellPage3Header26);

                float[] widthsTable65 = new float[] { 50f, 50f };
                tablePage3Header11.SetWidths(widthsTable65);

                PdfPTable tablePage3Header12 = new PdfPTable(1);
                tablePage3Header12.DefaultCell.Border = Rectangle.NO_BORDER;
                tablePage3Header12.WidthPercentage = 100;
                tablePage3Header12.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellPage3Header27 = new PdfPCell();
                cellPage3Header27.VerticalAlignment = Element.ALIGN_CENTER;
                cellPage3Header27.AddElement(new Paragraph(" TITLE(S) OF CINEMATOGRAPH", font5B));

                tablePage3Header12.AddCell(cellPage3Header27);

                float[] widthsTable66 = new float[] { 100f };
                tablePage3Header12.SetWidths(widthsTable66);

                PdfPTable tablePage3Header13 = new PdfPTable(1);
                tablePage3Header13.DefaultCell.Border = Rectangle.NO_BORDER;
                tablePage3Header13.WidthPercentage = 100;
                tablePage3Header13.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellPage3Header28 = new PdfPCell();
                cellPage3Header28.VerticalAlignment = Element.ALIGN_CENTER;
                // With more than one title entry, the main title is labelled and followed by a
                // bulleted list of episode titles from EpisodeTitlesToString. With one entry, or
                // none, only the main title text is printed.
                if (rf1Object.title.Length > 1)
                {
                    cellPage3Header28.AddElement(new Paragraph("MAIN TITLE: " + rf1Object.mainTitle, font5));
                    cellPage3Header28.AddElement(new Paragraph(EpisodeTitlesToString(rf1Object.title), font5));
                }
                else 
                {
                    cellPage3Header28.AddElement(new Paragraph(rf1Object.mainTitle, font5));
                }
                
                tablePage3Header13.AddCell(cellPage3Header28);

                float[] widthsTable67 = new float[] { 100f };
                tablePage3Header13.SetWidths(widthsTable67);

                PdfPTable tablePage3Header14 = new PdfPTable(1);
                tablePage3Header14.DefaultCell.Border = Rectangle.NO_BORDER;
                tablePage3Header14.WidthPercentage = 100;
                tablePage3Header14.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellPage3Header29 = new PdfPCell();
                cellPage3Header29.VerticalAlignment = Element.ALIGN_CENTER;
                cellPage3Header29.AddElement(new Paragraph("NAME(S) OF PRINCIPAL PLAYERS", font5B));
               
                tablePage3Header14.AddCell(cellPage3Header29);

                float[] widthsTable68 = new float[] { 100f };
                tablePage3Header14.SetWidths(widthsTable68);

                PdfPTable tablePage3Header15 = new PdfPTable(1);
                tablePage3Header15.DefaultCell.Border = Rectangle.NO_BORDER;
                tablePage3Header15.WidthPercentage = 100;
                tablePage3Header15.HorizontalAlignment = Element.ALIGN_LEFT;
                PdfPCell cellPage3Header30 = new PdfPCell();
                cellPage3Header30.VerticalAlignment = Element.ALIGN_CENTER;
                // The principal players of every title are joined into one string. A name that
                // appears in several episodes is listed once for each episode.
                cellPage3Header30.AddElement(new Paragraph(PlayersToString(rf1Object.title, "player"), font5));

                tablePage3Header15.AddCell(cellPage3Header30);
                float[] widthsTable69 = new float[] { 100f };
                tablePage3Header15.SetWidths(widthsTable69);

                // A one-column table, so the label cell and the viewing conditions cell stack as
                // two rows. No SetWidths call is needed. rf3Publication is read here without a
                // check.
                PdfPTable tablePage3Header16 = new PdfPTable(1);
                tablePage3Header16.DefaultCell.Border = Rectangle.NO_BORDER;
                tablePage3Header16.WidthPercentage = 100;
                tablePage3Header16.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellPage3Header31 = new PdfPCell();
                cellPage3Header31.VerticalAlignment = Element.ALIGN_CENTER;
                cellPage3Header31.AddElement(new Paragraph("PLACE(S) AT WHICH CINEMATOGRAPH FILM MAY BE VIEWED AND CONDITIONS", font5B));
                PdfPCell cellPage3Header32 = new PdfPCell();
                
                cellPage3Header32.HorizontalAlignment = Element.ALIGN_CENTER;
                cellPage3Header32.AddElement(new Paragraph(rf1Object.rf3Publication.viewPlacesConditions, font5));
                
                tablePage3Header16.AddCell(cellPage3Header31);
                tablePage3Header16.AddCell(cellPage3Header32);

                PdfPTable tablePage3Header17 = new PdfPTable(2);
                tablePage3Header17.DefaultCell.Border = Rectangle.NO_BORDER;
                tablePage3Header17.WidthPercentage = 100;
                tablePage3Header17.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellPage3Header33 = new PdfPCell();
               
                cellPage3Header33.HorizontalAlignment = Element.ALIGN_CENTER;
                // Each flag selects one of two fixed phrases, so both boxes always contain text:
                // SPECIMEN LODGED or NOT LODGED, and PREVIEW REQUESTED or NOT REQUESTED.
                if (rf1Object.rf3Publication.specimenLodged)
                {
                    cellPage3Header33.AddElement(new Paragraph("SPECIMEN LODGED", font5B));
                }
                else
                {
                    cellPage3Header33.AddElement(new Paragraph("SPECIMEN NOT LODGED", font5B));
                }

                PdfPCell cellPage3Header34 = new PdfPCell();
                
                cellPage3Header34.HorizontalAlignment = Element.ALIGN_CENTER;
                if (rf1Object.rf3Publication.previewRequested)
                {
                    cellPage3Header34.AddElement(new Paragraph("PREVIEW REQUESTED", font5B));
                }
                else
                {
                    cellPage3Header34.AddElement(new Paragraph("PREVIEW NOT REQUESTED ", font5B));
                }
            

                tablePage3Header17.AddCell(cellPage3Header33);
                tablePage3Header17.AddCell(cellPage3Header34);

                float[] widthsTable71 = new float[] { 50f, 50f };
                tablePage3Header17.SetWidths(widthsTable71);

                // Weights of 3, 47, 3, 23 and 24 give the abstract heading the left half (3 + 47 =
                // 50). The right half is split between the CATEGORY label and its value, which is
                // rf1Object.category repeated from the first page.
                PdfPTable tablePage3Header18 = new PdfPTable(5);
                tablePage3Header18.DefaultCell.Border = Rectangle.NO_BORDER;
                tablePage3Header18.WidthPercentage = 100;
                tablePage3Header18.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellPage3Header35 = new PdfPCell();
                cellPage3Header35.VerticalAlignment = Element.ALIGN_CENTER;
                cellPage3Header35.AddElement(new Paragraph(" ", font5));

                PdfPCell cellPage3Header36 = new PdfPCell();
               
                cellPage3Header36.HorizontalAlignment = Element.ALIGN_CENTER;
                cellPage3Header36.AddElement(new Paragraph(" ABSTRACT(STORYLINE)", font5B));
                
                PdfPCell cellPage3Header37 = new PdfPCell();
                
                cellPage3Header37.AddElement(new Paragraph(" ", font5));
                cellPage3Header37.VerticalAlignment = Element.ALIGN_RIGHT;

                PdfPCell cellPage3Header38 = new PdfPCell();
                
                cellPage3Header38.AddElement(new Paragraph("CATEGORY", font5B));
                cellPage3Header38.VerticalAlignment = Element.ALIGN_RIGHT;

                PdfPCell cellPage3Header39 = new PdfPCell();
            
                cellPage3Header39.AddElement(new Paragraph(rf1Object.category, font5));
                cellPage3Header39.VerticalAlignment = Element.ALIGN_RIGHT;
               
                tablePage3Header18.AddCell(cellPage3Header35);
                tablePage3Header18.AddCell(cellPage3Header36);
                tablePage3Header18.AddCell(cellPage3Header37);
                tablePage3Header18.AddCell(cellPage3Header38);
                tablePage3Header18.AddCell(cellPage3Header39);

                float[] widthsTable72 = new float[] { 3f, 47f, 3f, 23f, 24f };
                tablePage3Header18.SetWidths(widthsTable72);

                PdfPTable tablePage3Header19 = new PdfPTable(1);
                tablePage3Header19.DefaultCell.Border = Rectangle.NO_BORDER;
                tablePage3Header19.WidthPercentage = 100;
                tablePage3Header19.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cellPage3Header40 = new PdfPCell();
                
                cellPage3Header40.HorizontalAlignment = Element.ALIGN_CENTER;
                // filmAbstract fills a full-width box under the heading row. Its length decides
                // how far the page runs and whether it spills onto another page.
                cellPage3Header40.AddElement(new Paragraph(rf1Object.rf3Publication.filmAbstract, font5));
               
                tablePage3Header19.AddCell(cellPage3Header40);
                


                #endregion
                #region Page 3

                // The order of these Add calls is the page order. Each one-space paragraph in the
                // 4pt font2 adds a thin gap between sections, and each label table is added
                // immediately before its value table.
                doc.Add(tablePage3Header);
                doc.Add(new Paragraph(" ", font2));
                doc.Add(tablePage3Header2);
                doc.Add(tablePage3Header3);
                doc.Add(new Paragraph(" ", font2));
                doc.Add(tablePage3Header4);
                doc.Add(tablePage3Header5);
                doc.Add(new Paragraph(" ", font2));
                doc.Add(tablePage3Header6);
                doc.Add(tablePage3Header7);
                doc.Add(new Paragraph(" ", font2));
                doc.Add(tablePage3Header8);
                doc.Add(tablePage3Header9);
                doc.Add(new Paragraph(" ", font2));
                doc.Add(tablePage3Header10);
                doc.Add(tablePage3Header11);
                doc.Add(new Paragraph(" ", font2));
                doc.Add(tablePage3Header12);
                doc.Add(tablePage3Header13);
                doc.Add(new Paragraph(" ", font2));
                doc.Add(tablePage3Header14);
                doc.Add(tablePage3Header15);
                doc.Add(new Paragraph(" ", font2));
                doc.Add(tablePage3Header16);
                doc.Add(new Paragraph(" ", font2));
                doc.Add(tablePage3Header17);
                doc.Add(new Paragraph(" ", font2));
                doc.Add(tablePage3Header18);
                doc.Add(tablePage3Header19);

                // Close finishes the draft and releases its file so that PdfReader can open it
                // next. Nothing can be added to doc after this point.
                doc.Close();

                #endregion

                #region Watermark
                // Second pass: the finished draft is read back and copied through PdfStamper into
                // the final file without the T suffix. FileMode.Create overwrites an earlier
                // output with the same name.
                PdfReader reader = new PdfReader(filePath + fileName + "T" + ".pdf");
                FileStream fs = new FileStream(filePath + fileName + ".pdf", FileMode.Create);
                PdfStamper stamper = new PdfStamper(reader, fs);

                // PdfReader numbers pages from 1, so the loop runs from 1 to NumberOfPages
                // inclusive. Every page is stamped, including the optional continuation page when
                // it was printed.
                for (int i = 1; i <= reader.NumberOfPages; i++)
                {
                    // Using the rotated size keeps the watermark placed relative to the page as it
                    // is displayed. For the A4 pages written here this is 595 by 842 points.
                    Rectangle pageSize = reader.GetPageSizeWithRotation(i);
                    // Under-content is drawn before the page's own content, so the form text and
                    // table lines print on top of the watermark and stay readable.
                    PdfContentByte underContent = stamper.GetUnderContent(i);
                    // A 60pt font is created for each page. Helvetica Bold is one of the standard
                    // PDF fonts, so passing false for embedding still renders it.
                    underContent.SetFontAndSize(BaseFont.CreateFont(BaseFont.HELVETICA_BOLD, BaseFont.CP1252, false), 60);
                    PdfGState gState = new PdfGState();
                    // A 30% fill opacity is applied through an extended graphics state. It is set
                    // before the colour and the text operations so that the text drawn afterwards
                    // is translucent.
                    gState.FillOpacity = 0.3f;
                    underContent.SetGState(gState);
                    underContent.SetColorFill(BaseColor.GRAY);
                    underContent.BeginText();
                    // The text is centred on a point 50 units right of and 50 units below the page
                    // centre, then rotated 45 degrees. On A4, 595 by 842, that point is (297.5 +
                    // 50, 421 − 50), which is (347.5, 371).
                    underContent.ShowTextAligned(Element.ALIGN_CENTER, "CLIENT GENERATED", pageSize.Width / 2+50, pageSize.Height / 2-50, 45f);
                    underContent.EndText();
                    
                }
                // Closing the stamper writes the final file, so it must come before fs.Close. The
                // reader must be closed before File.Delete so that the draft is no longer held
                // open when it is deleted.
                stamper.Close();
                fs.Close();
                reader.Close();
                File.Delete(filePath + fileName + "T" + ".pdf");
                #endregion

                // documentURL receives the local file path built from the setting and the name.
                // This is the same path the stamper wrote to, not a web address.
                returnObj.documentURL = filePath + fileName + ".pdf";
                returnObj.noError = true;
            }//end try
            catch (Exception ex)
            {
                // The catch block turns any exception from the try block, such as a missing input
                // field, a file error or an iTextSharp error, into a failed response. The
                // exception is not rethrown.
                returnObj.noError = false;
                returnObj.errorMessage = ex.Message;
                returnObj.documentURL = "";
            }
            return returnObj;
        }



        #region Helper Methods

       
        /// <summary>
        /// Decides whether the register continuation page is printed. Each of applicantSubstituted,
        /// namesChanged and assignees that is non-null is tested for entries, and non-blank
        /// remarks also require the page. A null rf2Register always gives false.
        /// </summary>
        private bool RF2Page2Required(RF1NewCopyrightObject p_fr1Object)
        {
            // page2Req starts false and is only ever set to true, so the order of the checks does
            // not matter and any one non-empty source is enough. For example, remarks made up only
            // of spaces become empty after Trim and do not count.
            bool page2Req = false;
            if (p_fr1Object.rf2Register != null)
            {
                if (p_fr1Object.rf2Register.applicantSubstituted != null)
                {
                    if (p_fr1Object.rf2Register.applicantSubstituted.Length > 0)
                    {
                        page2Req = true;
                    }
                }
                if (p_fr1Object.rf2Register.namesChanged != null)
                {
                    if (p_fr1Object.rf2Register.namesChanged.Length > 0)
                    {
                        page2Req = true;
                    }
                }
                if (p_fr1Object.rf2Register.assignees != null)
                {
                    if (p_fr1Object.rf2Register.assignees.Length > 0)
                    {
                        page2Req = true;
                    }
                }
                if (p_fr1Object.rf2Register.remarks != null && p_fr1Object.rf2Register.remarks.Trim() != "")
                {
                    page2Req = true;
                }
            }
            return page2Req;
        }

        /// <summary>
        /// Returns one line per title, in array order, in the form start To end; place. Each line
        /// ends with the newline that AppendLine adds, so the result also ends with one. An empty
        /// array returns an empty string.
        /// </summary>
        private string DatesPlacesMade(RFTitleObject[] titles)
        {
            string item = "";
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i <= titles.Length - 1; i++)
            {
                // For a title made at place P, the line reads <start> To <end>; P, with both dates
                // exactly as cm.CustomizeDate returns them.
                item = cm.CustomizeDate(titles[i].making.makingStartDate) + " To " + cm.CustomizeDate(titles[i].making.makingEndDate) + "; " + titles[i].making.makingPlace;
                sb.AppendLine(item);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Works like DatesPlacesMade but for first publication: one line per title in the form
        /// date; place. firstPublication must be non-null for every entry.
        /// </summary>
        private string DatesPlacesFirstPub(RFTitleObject[] titles)
        {
            string item = "";
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i <= titles.Length - 1; i++)
            {
                item = cm.CustomizeDate(titles[i].firstPublication.firstPublicationDate) + "; " + titles[i].firstPublication.firstPublicationPlace;
                sb.AppendLine(item);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Joins the people in one role across every title into a single string, with each entry
        /// ending in "; ". playerType is lowercased before comparison, so Author and AUTHOR also
        /// match. Any other value returns an empty string. Null entries inside a role array are
        /// skipped, but the role array itself is read without a check.
        /// </summary>
        public string PlayersToString(RFTitleObject[] titles, string playerType)
        {
            string returnVal = "";
            StringBuilder sb = new StringBuilder();
            for (int j = 0; j <= titles.Length - 1; j++)
            {
                // Authors get full details: the name, then each field that is not equal to ""
                // after a comma, with phone, fax and email carrying their own labels. sb collects
                // the authors of all titles, and returnVal is overwritten with its whole content
                // after each title, so the final value holds every title's authors.
                if (playerType.ToLower() == "author")
                {
                    for (int i = 0; i <= titles[j].author.Length - 1; i++)
                    {
                        if (titles[j].author[i] != null)
                        {
                            
                            sb.Append(titles[j].author[i].name);
                            // For example, an author with name N, town T, phone 1 and every other
                            // field equal to "" becomes N, T, Phone :1; in the output.
                            if (titles[j].author[i].address != "")
                                sb.Append(", " + titles[j].author[i].address);
                            if (titles[j].author[i].town != "")
                                sb.Append(", " + titles[j].author[i].town);
                            if (titles[j].author[i].countryCode != "")
                                sb.Append(", " + titles[j].author[i].countryCode);
                            if (titles[j].author[i].zipCode != "")
                                sb.Append(", " + titles[j].author[i].zipCode);
                            if (titles[j].author[i].phone != "")
                                sb.Append(", Phone :" + titles[j].author[i].phone);
                            if (titles[j].author[i].fax != "")
                                sb.Append(", Fax :" + titles[j].author[i].fax);
                            if (titles[j].author[i].email != "")
                                sb.Append(", Email :" + titles[j].author[i].email);

                            sb.Append("; ");
                        }
                    }
                    returnVal = sb.ToString();
                }
                else if (playerType.ToLower() == "producer")
                {
                    // Producers, directors and players contribute only their name. They build
                    // returnVal directly instead of going through sb, so the author branch and
                    // these branches do not mix their output.
                    for (int i = 0; i <= titles[j].producer.Length - 1; i++)
                    {
                        if (titles[j].producer[i] != null)
                        {
                            returnVal = returnVal + titles[j].producer[i].name + "; ";
                        }
                    }
                }
                else if (playerType.ToLower() == "director")
                {
                    for (int i = 0; i <= titles[j].director.Length - 1; i++)
                    {
                        if (titles[j].director[i] != null)
                        {
                            returnVal = returnVal + titles[j].director[i].name + "; ";
                        }
                    }
                }
                else if (playerType.ToLower() == "player")
                {
                    for (int i = 0; i <= titles[j].player.Length - 1; i++)
                    {
                        if (titles[j].player[i] != null)
                        {
                            returnVal = returnVal + titles[j].player[i].name + "; ";
                        }
                    }
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Builds a bulleted list with one line per non-null titleName, each prefixed by a space, a
        /// tab and a bullet character. Null names are skipped rather than printed as blank bullets.
        /// returnVal is refreshed after every title, so it matches the builder's content. An empty
        /// array returns an empty string.
        /// </summary>
        public string EpisodeTitlesToString(RFTitleObject[] titles)
        {
            string returnVal = "";
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i <= titles.Length - 1; i++)
            {
                if ((titles[i].titleName != null))
                {
                    sb.AppendLine(" \t• " + titles[i].titleName);
                }
                returnVal = sb.ToString();
            }
            return returnVal;
        }

        #endregion

        #endregion
    }
}
