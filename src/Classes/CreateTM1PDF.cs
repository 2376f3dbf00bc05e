/*
 * Builds a trade mark registration application form as an A4 PDF from a TM1NewMarksObject and
 * stamps a diagonal grey watermark on it. GenerateTM1PDF lays out the form as a stack of
 * iTextSharp tables and writes it to a temporary "<name>T.pdf" file. That file goes in the folder
 * named by the TMDocuments app setting. The method then reopens the file, writes the watermarked
 * copy to "<name>.pdf", deletes the temporary file and returns the final path in a
 * PDFGenerationResponse. Private helpers turn applicant records into multi-line address text and
 * association arrays into semicolon-separated text; the date, month and number formatters return
 * plain strings. Besides its arguments, the method reads the app setting and the static
 * GlobalVariables.userOrgPKID, and it reports failures through the response instead of throwing
 * them.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Configuration;

namespace TorteVik.Classes
{
    /// <summary>
    /// Holds no fields, so each call to GenerateTM1PDF starts from a new Document and nothing
    /// carries over between calls.
    /// </summary>
    public class CreateTM1PDF
    {
        /// <summary>
        /// pdfFileName is a base name without extension: the form is first written to pdfFileName +
        /// "T.pdf", then stamped into pdfFileName + ".pdf" in the same folder. The returned
        /// response has noError true and documentURL set to the final file on success, or noError
        /// false, the exception message and an empty URL when anything in the try block throws.
        /// </summary>
        public PDFGenerationResponse GenerateTM1PDF(TM1NewMarksObject tm1Object, string pdfFileName)
        {
            // The response and the Document are created outside the try block; every later step
            // runs inside it, so its failures end up in the catch below.
            PDFGenerationResponse pdfRes = new PDFGenerationResponse();
            //---------------------------------------------------------------------------------
            Document document = new Document(PageSize.A4);

            // Everything from creating the output file to deleting the temporary one is inside
            // this try, so a failure at any step stops the rest.
            try
            {

                // The folder is joined to the file name by plain string concatenation, so the
                // setting must end with its own path separator. A setting of "D:\out\" and a name
                // of "abc" give "D:\out\abcT.pdf" and later "D:\out\abc.pdf".
                string pdfDocumentLocation = ConfigurationManager.AppSettings["TMDocuments"];
                // The writer attached next opens "<name>T.pdf" with FileMode.Create, so an earlier
                // temporary file of the same name is replaced.
                string sPDFFileName = pdfFileName;
                //------------------------------------------------------------------------------

                PdfWriter.GetInstance(document, new FileStream(pdfDocumentLocation + sPDFFileName + "T.pdf", FileMode.Create));

                // Font sizes are in points. The 6-point font is used where content is long, the
                // 8-point fonts carry most labels and values, and the 15- and 20-point bold fonts
                // are used for the word mark and placeholder text.
                Font prettyTinyFont = new Font(Font.FontFamily.HELVETICA, 6, Font.NORMAL);
                Font baseAllFont = new Font(Font.FontFamily.HELVETICA, 8, Font.NORMAL);
                Font boldFont = new Font(Font.FontFamily.HELVETICA, 8, Font.BOLD);
                Font underlineFont = new Font(Font.FontFamily.HELVETICA, 8, Font.UNDERLINE);
                Font bigFont = new Font(Font.FontFamily.HELVETICA, 11, Font.BOLD);
                Font mediumBaseFont = new Font(Font.FontFamily.HELVETICA, 10, Font.NORMAL);
                Font prettyLargeFont = new Font(Font.FontFamily.HELVETICA, 20, Font.BOLD);
                Font prettyMediumFont = new Font(Font.FontFamily.HELVETICA, 15, Font.BOLD);
                Font otherPrettyMediumFont = new Font(Font.FontFamily.TIMES_ROMAN, 15, Font.BOLD);
                Font yetAnotherPrettyMediumFont = new Font(Font.FontFamily.TIMES_ROMAN, 15, Font.BOLD);
                yetAnotherPrettyMediumFont.IsUnderlined();
                //---------------------------------------------------------------------------------
                document.Open();

                //---------------------------------------------------------------------------------
                PdfPTable header = new PdfPTable(2);
                // DefaultCell settings apply only to cells that a table creates from plain text or
                // phrases. Every cell in this method is an explicit PdfPCell, so each one keeps
                // its own border, which is a box unless the cell sets Border to 0.
                header.DefaultCell.Border = 0;
                header.WidthPercentage = 100;
                header.HorizontalAlignment = Element.ALIGN_LEFT;
                //---------------------------------------------------------------------------------
                PdfPCell headerText = new PdfPCell();
                // The left header cell stacks the form titles; paragraphs holding a single space
                // act as blank lines between them.
                headerText.VerticalAlignment = PdfPCell.TOP;
                headerText.AddElement(new Paragraph("REPUBLIC OF SOUTH AFRICA", boldFont));
                headerText.AddElement(new Paragraph("TRADE MARKS ACT, 1993", boldFont));
                headerText.AddElement(new Paragraph(" "));
                headerText.AddElement(new Paragraph("APPLICATION FOR THE REGISTRATION OF A TRADE MARK", boldFont));
                headerText.AddElement(new Paragraph("Section 9, 14, 42,43 and 63-Regulation 11, 56 and 57", boldFont));
                headerText.AddElement(new Paragraph(" "));
                headerText.AddElement(new Paragraph("APPLICATION FOR THE REGISTRATION OF THE ACCOMPANYING TRADE MARK IS HEREBY MADE BY THE UNDERMENTIONED APPLICANT", baseAllFont));
                headerText.AddElement(new Paragraph("  ", baseAllFont));


                // Without a border the title text stands free, while the right-hand cell keeps its
                // box.
                headerText.Border = 0;
                //--------------------------------------------------------------------------------
                PdfPCell headerAgentCode = new PdfPCell();
                // The right header cell is a bordered box fixed at 90 points high. It holds a
                // centred heading, the organisation id and blank lines that leave room below.
                headerAgentCode.FixedHeight = 90;
                headerAgentCode.AddElement(new Paragraph(" "));
                headerAgentCode.AddElement(new Paragraph(" ", baseAllFont));
                Paragraph agenCodeHead = new Paragraph("CALVIVAN CUSTOMER CODE", mediumBaseFont);
                agenCodeHead.Alignment = Element.ALIGN_CENTER;
                headerAgentCode.AddElement(agenCodeHead);
                headerAgentCode.AddElement(new Paragraph(" "));
                // This value comes from the static GlobalVariables.userOrgPKID as it is at call
                // time, not from tm1Object.
                Paragraph agentCode = new Paragraph(GlobalVariables.userOrgPKID, bigFont);
                agentCode.Alignment = Element.ALIGN_CENTER;
                headerAgentCode.AddElement(agentCode);
                headerAgentCode.AddElement(new Paragraph(" "));
                headerAgentCode.AddElement(new Paragraph(" "));
                // A centred blank line at the bottom of the box leaves free space under the code.
                Paragraph agentSign = new Paragraph(" ", baseAllFont);
                agentSign.Alignment = Element.ALIGN_CENTER;
                headerAgentCode.AddElement(agentSign);
                headerAgentCode.VerticalAlignment = PdfPCell.TOP;

                // iTextSharp writes only complete rows, so each table in this method gets a number
                // of cells that is a multiple of its column count. Here two cells fill the one row
                // of this two-column table.
                header.AddCell(headerText);
                header.AddCell(headerAgentCode);
                //------------------------------------------------------------
                document.Add(header);

                float[] headerWidths = new float[] { 65, 35 };
                header.SetWidths(headerWidths);
                //-------------------------------------------------------

                PdfPTable officeUseTable = new PdfPTable(1);
                //---------------------------------------------------------------
                officeUseTable.DefaultCell.Border = 0;
                // The office-use box spans 45% of the text width and sits against the left margin.
                officeUseTable.WidthPercentage = 45f;
                officeUseTable.HorizontalAlignment = Element.ALIGN_LEFT;
                //---------------------------------------------------------------     
                PdfPCell officeUseTextHeader = new PdfPCell();
                // The table has a single bordered cell holding a centred label.
                Paragraph officeUseText = new Paragraph("For Office Use Only", baseAllFont);
                officeUseTextHeader.Colspan = 5;
                officeUseText.Alignment = Element.ALIGN_CENTER;
                officeUseTextHeader.AddElement(officeUseText);


                PdfPCell officeUseHeader = new PdfPCell();
                officeUseHeader.VerticalAlignment = PdfPCell.ALIGN_LEFT;

                officeUseTable.AddCell(officeUseTextHeader);
                //----------------------------------------------------------------
                document.Add(officeUseTable);

                // Six columns carry two rows: a code, a label, a value, a borderless spacer, a
                // second label and its value.
                PdfPTable tableRow1 = new PdfPTable(6);
                tableRow1.DefaultCell.Border = 0;
                tableRow1.WidthPercentage = 100;
                tableRow1.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell tableRow1Column1 = new PdfPCell();
                tableRow1Column1.VerticalAlignment = PdfPCell.TOP;
                // The short numeric codes in the first column are fixed text printed beside each
                // label.
                tableRow1Column1.AddElement(new Paragraph("21", baseAllFont));
                PdfPCell tableRow1Column2 = new PdfPCell();
                tableRow1Column2.AddElement(new Paragraph("Application Number", baseAllFont));
                tableRow1Column2.VerticalAlignment = PdfPCell.TOP;
                PdfPCell tableRow1Column3 = new PdfPCell();
                tableRow1Column3.VerticalAlignment = PdfPCell.BOTTOM;
                // The application number is always the fixed text in the large font; nothing from
                // tm1Object goes here.
                tableRow1Column3.AddElement(new Paragraph("NONE", prettyMediumFont));
                PdfPCell tableRow1Column4 = new PdfPCell();
                // With no border and an empty paragraph, this cell is a gap between the left and
                // right label/value pairs.
                tableRow1Column4.Border = 0;
                tableRow1Column4.VerticalAlignment = PdfPCell.BOTTOM;
                tableRow1Column4.AddElement(new Paragraph("", baseAllFont));
                PdfPCell tableRow1Column5 = new PdfPCell();
                tableRow1Column5.VerticalAlignment = PdfPCell.BOTTOM;
                tableRow1Column5.AddElement(new Paragraph("Agent's Reference", baseAllFont));
                PdfPCell tableRow1Column6 = new PdfPCell();
                tableRow1Column6.VerticalAlignment = PdfPCell.BOTTOM;
                // The agent's reference is taken from tm1Object.uniqueReference.
                tableRow1Column6.AddElement(new Paragraph(tm1Object.uniqueReference, baseAllFont));

                tableRow1.AddCell(tableRow1Column1);
                tableRow1.AddCell(tableRow1Column2);
                tableRow1.AddCell(tableRow1Column3);
                tableRow1.AddCell(tableRow1Column4);
                tableRow1.AddCell(tableRow1Column5);
                tableRow1.AddCell(tableRow1Column6);

                // SetWidths takes relative widths. The total here is 127.4, so the code column
                // gets 5/127.4 ≈ 3.9% of the table and the spacer 10/127.4 ≈ 7.8%.
                float[] widths1 = new float[] { 5f, 30f, 22.4f, 10f, 30f, 30f };
                tableRow1.SetWidths(widths1);
                //-------------------------------------------------------

                PdfPCell tableRow2Column1 = new PdfPCell();
                tableRow2Column1.AddElement(new Paragraph("22", baseAllFont));
                PdfPCell tableRow2Column2 = new PdfPCell();
                tableRow2Column2.AddElement(new Paragraph("Filing date", baseAllFont));
                PdfPCell tableRow2Column3 = new PdfPCell();
                // The filing date is fixed text, since the form is produced before any date is
                // assigned.
                tableRow2Column3.AddElement(new Paragraph("Not Assigned", baseAllFont));
                PdfPCell tableRow2Column4 = new PdfPCell();
                tableRow2Column4.AddElement(new Paragraph("", baseAllFont));
                tableRow2Column4.Border = 0;
                PdfPCell tableRow2Column5 = new PdfPCell();
                tableRow2Column5.AddElement(new Paragraph("GPA Number ", baseAllFont));
                PdfPCell tableRow2Column6 = new PdfPCell();
                // The GPA number is taken from tm1Object.gpaNumber.
                tableRow2Column6.AddElement(new Paragraph(tm1Object.gpaNumber, baseAllFont));

                // These six cells are added to tableRow1, not to a new table; because the table
                // has six columns, they wrap into its second row under the same widths.
                tableRow1.AddCell(tableRow2Column1);
                tableRow1.AddCell(tableRow2Column2);
                tableRow1.AddCell(tableRow2Column3);
                tableRow1.AddCell(tableRow2Column4);
                tableRow1.AddCell(tableRow2Column5);
                tableRow1.AddCell(tableRow2Column6);

                //-------------------------------------------------------

                PdfPTable tableNature = new PdfPTable(3);
                // The nature row has three columns: a code, the label that lists the allowed
                // letter codes, and the value.
                tableNature.DefaultCell.Border = 0;
                tableNature.WidthPercentage = 100;
                tableNature.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell tableNatureColumn1 = new PdfPCell();
                tableNatureColumn1.VerticalAlignment = PdfPCell.TOP;
                tableNatureColumn1.AddElement(new Paragraph("NA", baseAllFont));
                PdfPCell tableNatureColumn2 = new PdfPCell();
                tableNatureColumn2.AddElement(new Paragraph("Nature(O = Ordinary, CE = Certification, CO = Collective, CU = Honest Concurrent User)", baseAllFont));
                tableNatureColumn2.VerticalAlignment = PdfPCell.TOP;
                PdfPCell tableNatureColumn3 = new PdfPCell();
                // tm1Object.nature is printed exactly as given; nothing here checks it against the
                // codes listed in the label.
                tableNatureColumn3.AddElement(new Paragraph(tm1Object.nature, baseAllFont));
                tableNatureColumn3.VerticalAlignment = PdfPCell.BOTTOM;

                tableNature.AddCell(tableNatureColumn1);
                tableNature.AddCell(tableNatureColumn2);
                tableNature.AddCell(tableNatureColumn3);

                // The relative widths total 86, so the long label takes 80/86 ≈ 93% and the code
                // and value columns about 3.5% each.
                float[] widths = new float[] { 3f, 80, 3f };
                tableNature.SetWidths(widths);
                //-------------------------------------------------------

                PdfPTable tableMain2 = new PdfPTable(4);
                // This row holds only the headings for the applicant and address-for-service
                // blocks, which tableColumn1 fills below.
                tableMain2.DefaultCell.Border = 0;
                tableMain2.WidthPercentage = 100;
                tableMain2.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell tableMain2Column1 = new PdfPCell();
                tableMain2Column1.VerticalAlignment = PdfPCell.TOP;
                tableMain2Column1.AddElement(new Paragraph("73", baseAllFont));
                PdfPCell tableMain2Column2 = new PdfPCell();
                tableMain2Column2.AddElement(new Paragraph("Applicant", baseAllFont));
                tableMain2Column2.VerticalAlignment = PdfPCell.TOP;
                PdfPCell tableMain2Column3 = new PdfPCell();
                tableMain2Column3.AddElement(new Paragraph("74", baseAllFont));
                tableMain2Column3.VerticalAlignment = PdfPCell.BOTTOM;
                PdfPCell tableMain2Column4 = new PdfPCell();
                tableMain2Column4.AddElement(new Paragraph("Address For Service", baseAllFont));
                tableMain2Column4.VerticalAlignment = PdfPCell.BOTTOM;

                tableMain2.AddCell(tableMain2Column1);
                tableMain2.AddCell(tableMain2Column2);
                tableMain2.AddCell(tableMain2Column3);
                tableMain2.AddCell(tableMain2Column4);


                // Each code and label pair takes 54/108 = 50% of the width, which matches the
                // 50:50 split of tableColumn1, so each block sits under its heading.
                float[] widths2 = new float[] { 4f, 50, 4f, 50 };
                tableMain2.SetWidths(widths2);
                //-------------------------------------------------------

                PdfPTable tableColumn1 = new PdfPTable(2);
                tableColumn1.DefaultCell.Border = 0;
                tableColumn1.WidthPercentage = 100;
                tableColumn1.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell tableColumn1Row1Column1 = new PdfPCell();
                // One or two applicants are printed in the 8-point font and three or more in the
                // 6-point font, so that a longer list fits in the cell. Each applicant's address
                // block is followed by a blank paragraph. A null applicant array throws when its
                // Length is read; the exception ends in the error response.
                tableColumn1Row1Column1.VerticalAlignment = PdfPCell.TOP;
                //--------------show all applicants in applicant list----------------
                if (tm1Object.applicant.Length <= 2)
                {
                    for (int i = 0; i < tm1Object.applicant.Length; i++)
                    {
                        // AddressToString returns one line per field, so each Phrase adds several
                        // lines to the cell.
                        tableColumn1Row1Column1.AddElement(new Phrase(AddressToString(tm1Object.applicant[i]), baseAllFont));
                        tableColumn1Row1Column1.AddElement(new Paragraph(" ", baseAllFont));
                    }
                }
                else 
                {
                    for (int i = 0; i < tm1Object.applicant.Length; i++)
                    {
                        tableColumn1Row1Column1.AddElement(new Phrase(AddressToString(tm1Object.applicant[i]), prettyTinyFont));
                        tableColumn1Row1Column1.AddElement(new Paragraph(" ", prettyTinyFont));
                    }
                }
                //-------------------------------------------------------------------
                PdfPCell tableColumn1Row1Column2 = new PdfPCell();
                // The address-for-service cell is fixed at 90 points high, so the address text has
                // to fit in that height.
                tableColumn1Row1Column2.FixedHeight = 90;
                tableColumn1Row1Column2.AddElement(new Phrase(AddressToString(tm1Object.addressForService), baseAllFont));
                tableColumn1Row1Column2.VerticalAlignment = PdfPCell.TOP;

                tableColumn1.AddCell(tableColumn1Row1Column1);
                tableColumn1.AddCell(tableColumn1Row1Column2);


                // An even split keeps the two blocks aligned with the headings in tableMain2.
                float[] widthsWW1 = new float[] { 50, 50 };
                tableColumn1.SetWidths(widthsWW1);
                //-------------------------------------------------------
                PdfPTable tableColumn4Row3 = new PdfPTable(5);
                // This row has the label for the goods/services specification, the label for the
                // class, and the class number from tm1Object.internationalClassificationNumber.
                tableColumn4Row3.DefaultCell.Border = 0;
                tableColumn4Row3.WidthPercentage = 100;
                tableColumn4Row3.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell tableColumn4Row3Column1 = new PdfPCell();
                tableColumn4Row3Column1.VerticalAlignment = PdfPCell.TOP;
                tableColumn4Row3Column1.AddElement(new Paragraph("57", baseAllFont));
                PdfPCell tableColumn4Row3Column2 = new PdfPCell();
                tableColumn4Row3Column2.AddElement(new Paragraph("Specification of Goods/Services", baseAllFont));
                tableColumn4Row3Column2.VerticalAlignment = PdfPCell.TOP;
                PdfPCell tableColumn4Row3Column3 = new PdfPCell();
                tableColumn4Row3Column3.AddElement(new Paragraph("51", baseAllFont));
                tableColumn4Row3Column3.VerticalAlignment = PdfPCell.TOP;
                PdfPCell tableColumn4Row3Column4 = new PdfPCell();
                tableColumn4Row3Column4.AddElement(new Paragraph("International Classification", baseAllFont));
                tableColumn4Row3Column4.VerticalAlignment = PdfPCell.TOP;
                PdfPCell tableColumn4Row3Column5 = new PdfPCell();
                tableColumn4Row3Column5.AddElement(new Paragraph(tm1Object.internationalClassificationNumber, baseAllFont));
                tableColumn4Row3Column5.VerticalAlignment = PdfPCell.TOP;



                tableColumn4Row3.AddCell(tableColumn4Row3Column1);
                tableColumn4Row3.AddCell(tableColumn4Row3Column2);
                tableColumn4Row3.AddCell(tableColumn4Row3Column3);
                tableColumn4Row3.AddCell(tableColumn4Row3Column4);
                tableColumn4Row3.AddCell(tableColumn4Row3Column5);


                // These relative widths add up to 100, so they read directly as percentages; the
                // class number gets the last 5%.
                float[] widthsColumn4Row3 = new float[] { 5f, 40, 5f, 45f, 5f };
                tableColumn4Row3.SetWidths(widthsColumn4Row3);
                //------------------------------------------------

                PdfPTable tableColumn4R3T = new PdfPTable(1);
                // A single full-width cell holds the whole goods and services text under its
                // label.
                tableColumn4R3T.DefaultCell.Border = 0;
                tableColumn4R3T.WidthPercentage = 100;
                tableColumn4R3T.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell tableColumn4R3TColumn1 = new PdfPCell();
                tableColumn4R3TColumn1.VerticalAlignment = PdfPCell.TOP;

                // Text shorter than 1000 characters uses the 8-point font and longer text the
                // 6-point font: 999 characters print at 8 points and 1000 at 6. A null
                // goodsAndServices throws here.
                if(tm1Object.goodsAndServices.Length < 1000)
                    tableColumn4R3TColumn1.AddElement(new Paragraph(tm1Object.goodsAndServices, baseAllFont));
                else
                    tableColumn4R3TColumn1.AddElement(new Paragraph(tm1Object.goodsAndServices, prettyTinyFont));

                tableColumn4R3T.AddCell(tableColumn4R3TColumn1);

                //---------------------------------------------------------------

                PdfPTable tableColumn5RowT4 = new PdfPTable(2);
                // This row carries only the code and label for endorsements; the text itself goes
                // in the next table.
                tableColumn5RowT4.DefaultCell.Border = 0;
                tableColumn5RowT4.WidthPercentage = 100;
                tableColumn5RowT4.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell tableColumn5RowT4Column1 = new PdfPCell();
                tableColumn5RowT4Column1.VerticalAlignment = PdfPCell.TOP;
                tableColumn5RowT4Column1.AddElement(new Paragraph("58", baseAllFont));
                PdfPCell tableColumn5RowT4Column2 = new PdfPCell();
                tableColumn5RowT4Column2.VerticalAlignment = PdfPCell.TOP;
                tableColumn5RowT4Column2.AddElement(new Paragraph(" Endorsements", baseAllFont));

                tableColumn5RowT4.AddCell(tableColumn5RowT4Column1);
                tableColumn5RowT4.AddCell(tableColumn5RowT4Column2);

                // Relative widths of 5 and 95 sum to 100, giving the code 5% of the width.
                float[] widthsColumn5RowT4 = new float[] { 5f, 95 };
                tableColumn5RowT4.SetWidths(widthsColumn5RowT4);
                //-------------------------------------------------------

                PdfPTable tableColumn5RowT4EndColumn2 = new PdfPTable(1);
                tableColumn5RowT4EndColumn2.DefaultCell.Border = 30;
                tableColumn5RowT4EndColumn2.WidthPercentage = 100;
                tableColumn5RowT4EndColumn2.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell tableColumn5RowT4EndColumn2Column1 = new PdfPCell();
                // Only the empty string gets the one-space paragraph, which keeps a line of height
                // in the cell. Any other value, null included, takes the first branch.
                tableColumn5RowT4EndColumn2Column1.VerticalAlignment = PdfPCell.TOP;
                if (tm1Object.endorsement != "")
                {
                    tableColumn5RowT4EndColumn2Column1.AddElement(new Paragraph(tm1Object.endorsement, baseAllFont));
                }
                else
                {
                    tableColumn5RowT4EndColumn2Column1.AddElement(new Paragraph(" ", baseAllFont));
                }

                tableColumn5RowT4EndColumn2.AddCell(tableColumn5RowT4EndColumn2Column1);

                //---------------------------------------------------------------

                PdfPTable tableColumn5Row5 = new PdfPTable(7);
                // Seven label cells: the priority caption, then a code and a label each for
                // number, date and country.
                tableColumn5Row5.DefaultCell.Border = 0;
                tableColumn5Row5.WidthPercentage = 100;
                tableColumn5Row5.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell tableColumn5R5Column1 = new PdfPCell();
                tableColumn5R5Column1.VerticalAlignment = PdfPCell.TOP;
                tableColumn5R5Column1.AddElement(new Paragraph(" Convention Priority claimed", baseAllFont));
                PdfPCell tableColumn5R5Column2 = new PdfPCell();
                tableColumn5R5Column2.AddElement(new Paragraph("31 ", baseAllFont));
                tableColumn5R5Column2.VerticalAlignment = PdfPCell.TOP;
                PdfPCell tableColumn5R5Column3 = new PdfPCell();
                tableColumn5R5Column3.AddElement(new Paragraph(" Number", baseAllFont));

                PdfPCell tableColumn5R5Column4 = new PdfPCell();
                tableColumn5R5Column1.FixedHeight = 15;
                tableColumn5R5Column4.AddElement(new Paragraph("32 ", baseAllFont));
                tableColumn5R5Column4.VerticalAlignment = PdfPCell.TOP;
                PdfPCell tableColumn5R5Column5 = new PdfPCell();
                tableColumn5R5Column5.VerticalAlignment = PdfPCell.BOTTOM;
                tableColumn5R5Column5.AddElement(new Paragraph("Date ", baseAllFont));

                PdfPCell tableColumn5R5Column6 = new PdfPCell();
                tableColumn5R5Column6.AddElement(new Paragraph("33 ", baseAllFont));
                tableColumn5R5Column6.VerticalAlignment = PdfPCell.TOP;
                PdfPCell tableColumn5R5Column7 = new PdfPCell();
                tableColumn5R5Column7.VerticalAlignment = PdfPCell.BOTTOM;
                tableColumn5R5Column7.AddElement(new Paragraph(" Country", baseAllFont));


                tableColumn5Row5.AddCell(tableColumn5R5Column1);
                tableColumn5Row5.AddCell(tableColumn5R5Column2);
                tableColumn5Row5.AddCell(tableColumn5R5Column3);
                tableColumn5Row5.AddCell(tableColumn5R5Column4);
                tableColumn5Row5.AddCell(tableColumn5R5Column5);
                tableColumn5Row5.AddCell(tableColumn5R5Column6);
                tableColumn5Row5.AddCell(tableColumn5R5Column7);

                // The widths sum to 120: the caption takes 30/120 = 25%, and each code-and-label
                // pair takes (5 + 25)/120 = 25%. The value table below uses this layout.
                float[] widthsColumn5R5 = new float[] { 30f, 5f, 25f, 5f, 25f, 5f, 25f };
                tableColumn5Row5.SetWidths(widthsColumn5R5);
                //-------------------------------------------------------

                PdfPTable tableColumn5R5str = new PdfPTable(3);
                tableColumn5R5str.DefaultCell.Border = 0;
                // At 75% width with three equal columns and right alignment, each value column
                // covers 25% of the page, which sits under the number, date and country labels.
                tableColumn5R5str.WidthPercentage = 75;
                tableColumn5R5str.HorizontalAlignment = Element.ALIGN_RIGHT;

                PdfPCell tableColumn5R5strColumn2 = new PdfPCell();
                tableColumn5R5strColumn2.VerticalAlignment = PdfPCell.BOTTOM;
                // When the priority array is null or empty, a single blank paragraph keeps the
                // cell one line high; otherwise each claim adds one paragraph. The same rule is
                // repeated for the date and country cells below.
                if (tm1Object.priority != null)
                {
                    if (tm1Object.priority.Length != 0)
                    {
                        for (int i = 0; i < tm1Object.priority.Length; i++)
                        {
                            tableColumn5R5strColumn2.AddElement(new Paragraph(tm1Object.priority[i].priorityNo, baseAllFont));
                        }
                    }
                    else
                    {
                        tableColumn5R5strColumn2.AddElement(new Paragraph(" ", baseAllFont));
                    }
                }
                else
                {
                    tableColumn5R5strColumn2.AddElement(new Paragraph(" ", baseAllFont));
                }

                PdfPCell tableColumn5R5strColumn3 = new PdfPCell();
                if (tm1Object.priority != null)
                {
                    if (tm1Object.priority.Length != 0)
                    {
                        // Dates are printed as stored in priorityDate, without passing through
                        // CustomizeDate.
                        for (int i = 0; i < tm1Object.priority.Length; i++)
                        {
                            tableColumn5R5strColumn3.AddElement(new Paragraph(tm1Object.priority[i].priorityDate, baseAllFont));
                        }
                    }
                    else
                    {
                        tableColumn5R5strColumn3.AddElement(new Paragraph(" ", baseAllFont));
                    }
                }
                else
                {
                    tableColumn5R5strColumn3.AddElement(new Paragraph(" ", baseAllFont));
                }
                tableColumn5R5strColumn3.VerticalAlignment = PdfPCell.BOTTOM;
                PdfPCell tableColumn5R5strColumn4 = new PdfPCell();
                tableColumn5R5strColumn4.VerticalAlignment = PdfPCell.BOTTOM;
                if (tm1Object.priority != null)
                {
                    if (tm1Object.priority.Length != 0)
                    {
                        for (int i = 0; i < tm1Object.priority.Length; i++)
                        {
                            tableColumn5R5strColumn4.AddElement(new Paragraph(tm1Object.priority[i].priorityCountry, baseAllFont));
                        }
                    }
                    else
                    {
                        tableColumn5R5strColumn4.AddElement(new Paragraph(" ", baseAllFont));
                    }
                }
                else
                {
                    tableColumn5R5strColumn4.AddElement(new Paragraph(" ", baseAllFont));
                }

                // The cells are added in number, date, country order. The nth paragraph in each
                // cell belongs to the same claim, so the lines match across cells as long as each
                // value fits on one line.
                tableColumn5R5str.AddCell(tableColumn5R5strColumn2);
                tableColumn5R5str.AddCell(tableColumn5R5strColumn3);
                tableColumn5R5str.AddCell(tableColumn5R5strColumn4);



                //---------------------------------------------------------------

                PdfPTable tableColumn66 = new PdfPTable(2);
                tableColumn66.DefaultCell.Border = 0;
                // This half-width row sits against the right margin and holds the association code
                // and the joined association list.
                tableColumn66.WidthPercentage = 50;
                tableColumn66.HorizontalAlignment = Element.ALIGN_RIGHT;

                PdfPCell tableColumn66Column1 = new PdfPCell();
                tableColumn66Column1.VerticalAlignment = PdfPCell.BOTTOM;
                tableColumn66Column1.AddElement(new Paragraph("AS ", baseAllFont));
                PdfPCell tableColumn66Column2 = new PdfPCell();
                // A null array prints a blank; an empty array passes through FormatAssociation and
                // prints an empty string.
                if (tm1Object.association != null)
                {
                    tableColumn66Column2.AddElement(new Paragraph(FormatAssociation(tm1Object.association), baseAllFont));
                }
                else
                {
                    tableColumn66Column2.AddElement(new Paragraph(" ", baseAllFont));
                }
                tableColumn66Column2.VerticalAlignment = PdfPCell.BOTTOM;

                tableColumn66.AddCell(tableColumn66Column1);
                tableColumn66.AddCell(tableColumn66Column2);

                //-------------------------------------------------------

                PdfPTable tableColumn5RowT5 = new PdfPTable(2);
                tableColumn5RowT5.DefaultCell.Border = 0;
                tableColumn5RowT5.WidthPercentage = 100;
                tableColumn5RowT5.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell tableT5Column1 = new PdfPCell();
                // This cell shows either the mark's picture or its text, chosen by displayDevice.
                // Some branches below replace it with a new cell that has its own settings.
                tableT5Column1.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                // displayDevice is turned into text and parsed, so only "True" or "False" (in any
                // letter case) are accepted. Any other text throws a FormatException, which ends
                // in the error response.
                if (Boolean.Parse(tm1Object.displayDevice.ToString()) == true)
                {
                    // With no drawing object at all, the cell is replaced by a 110-point
                    // placeholder. With a drawing but an empty URL, the placeholder text goes into
                    // the existing cell instead.
                    if (tm1Object.drawing != null)
                    {
                        if (tm1Object.drawing.imageURL != "")
                        {
                            // A one-column borderless inner table is used to centre the image
                            // horizontally within the outer cell.
                            PdfPTable innerImgTbl = new PdfPTable(1);
                            innerImgTbl.DefaultCell.Border = 0;
                            innerImgTbl.HorizontalAlignment = Element.ALIGN_CENTER;
                            // Image.GetInstance loads the picture from the path or URL string; if
                            // it cannot be read, the exception aborts the whole PDF and ends in
                            // the error response.
                            iTextSharp.text.Image tmImage = iTextSharp.text.Image.GetInstance((tm1Object.drawing.imageURL));

                            tmImage.Border = iTextSharp.text.Rectangle.NO_BORDER;

                                int imgWidth = tm1Object.drawing.imageWidth;
                                int imgHigth = tm1Object.drawing.imageHeight;
                                float imgSetWidth = 0;
                                float imgSetHeight = 0;
                            

                                // The longer side is scaled to 160 points and the other side in
                                // proportion. An 800×400 image becomes 160×(160×400/800) = 160×80,
                                // a 300×600 image becomes 80×160, and a square image becomes
                                // 160×160.
                                if (imgWidth > 0 && imgHigth > 0)
                                {
                                    if (imgWidth > imgHigth)
                                    {
                                        imgSetWidth = 160;
                                        imgSetHeight = (160f * imgHigth) / imgWidth;
                                    }
                                    else if (imgWidth < imgHigth)
                                    {
                                        imgSetHeight = 160;
                                        imgSetWidth = (160f * imgWidth) / imgHigth;
                                    }
                                    else
                                    {
                                        imgSetHeight = 160;
                                        imgSetWidth = 160;
                                    }
                                }
                            
                            // When either stored dimension is zero or negative, both sizes stay 0
                            // and the image is scaled to 0 by 0.
                            tmImage.ScaleAbsolute(imgSetWidth, imgSetHeight);


                            // The image cell is borderless, so only the outer cell's box frames
                            // the picture.
                            PdfPCell tmImageCell = new PdfPCell(tmImage);
                            tmImageCell.Border = 0;

                            innerImgTbl.AddCell(tmImageCell);
                            tableT5Column1.AddElement(innerImgTbl);
                        }
                        else
                        {
                            //MISSING PICTURE
                            Paragraph missingPicture = new Paragraph("MISSING PICTURE", prettyLargeFont);
                            missingPicture.Alignment = Element.ALIGN_CENTER;
                            tableT5Column1.AddElement(missingPicture);
                        }
                    }
                    else
                    {
                        // The new cell discards anything set on the earlier one. It is centred
                        // both ways, fixed at 110 points, and padded with blank lines above and
                        // below the placeholder.
                        tableT5Column1 = new PdfPCell();
                        tableT5Column1.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                        tableT5Column1.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                        //---------------------------------

                        tableT5Column1.FixedHeight = 110;
                        tableT5Column1.AddElement(new Paragraph(" "));
                        tableT5Column1.AddElement(new Paragraph(" "));
                        tableT5Column1.AddElement(new Paragraph("MISSING PICTURE", prettyLargeFont));
                        tableT5Column1.AddElement(new Paragraph(" "));
                        tableT5Column1.AddElement(new Paragraph(" "));
                    }
                }
                else
                {
                    // This is the word mark branch: the mark's text fills a new centred cell fixed
                    // at 110 points high.
                    tableT5Column1 = new PdfPCell();
                    tableT5Column1.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                    tableT5Column1.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                    tableT5Column1.FixedHeight = 110;
                    //---------------------------------
                    if (tm1Object.preserveCase == true)
                    {
                        // Text shorter than 50 characters uses the 20-point font and longer text
                        // the 15-point font: 49 characters print at 20 points and 50 at 15. With
                        // preserveCase true the text is printed as entered. A null denomination
                        // throws.
                        if (tm1Object.denomination.Length < 50)
                        {
                            Paragraph bT5C1 = new Paragraph(tm1Object.denomination, prettyLargeFont);
                            bT5C1.Alignment = Element.ALIGN_CENTER;
                            tableT5Column1.AddElement(bT5C1);
                        }
                        else
                        {
                            Paragraph bT5C1 = new Paragraph(tm1Object.denomination, prettyMediumFont);
                            bT5C1.Alignment = Element.ALIGN_CENTER;
                            tableT5Column1.AddElement(bT5C1);
                        }
                    }
                    else 
                    {
                        // When case is not preserved, ToUpper uses the current culture, and the
                        // same 50-character limit picks the font size.
                        if(tm1Object.denomination.Length < 50)
                        {
                            Paragraph bT5C1 = new Paragraph(tm1Object.denomination.ToUpper(), prettyLargeFont);
                            bT5C1.Alignment = Element.ALIGN_CENTER;
                            tableT5Column1.AddElement(bT5C1);
                        }
                        else
                        {
                            Paragraph bT5C1 = new Paragraph(tm1Object.denomination.ToUpper(), prettyMediumFont);
                            bT5C1.Alignment = Element.ALIGN_CENTER;
                            tableT5Column1.AddElement(bT5C1);
                        }
                    }
                }

                PdfPCell tableT5Column2 = new PdfPCell();
                // The declaration and signature cell is borderless and fixed at 120 points high.
                // Blank and underlined paragraphs leave room for a handwritten date and signature.
                tableT5Column2.FixedHeight = 120;
                tableT5Column2.AddElement(new Paragraph("The Applicant claims to be the proprietor of the accompanying", baseAllFont));
                tableT5Column2.AddElement(new Paragraph("trade mark which is proposed to be or is being used in respect", baseAllFont));
                tableT5Column2.AddElement(new Paragraph("of the aforementioned specification of goods/services", baseAllFont));
                tableT5Column2.AddElement(new Paragraph(" "));
                tableT5Column2.AddElement(new Paragraph("Date this day of: ", baseAllFont));
                tableT5Column2.AddElement(new Paragraph("  ", baseAllFont));
                // The underlined run of spaces, ending in a period, prints as the line the agent
                // signs on.
                tableT5Column2.AddElement(new Paragraph("                                                     .", underlineFont));
                tableT5Column2.AddElement(new Paragraph(" Signature of authorized agent", baseAllFont));
                tableT5Column2.VerticalAlignment = PdfPCell.TOP;
                tableT5Column2.Border = 0;

                tableColumn5RowT5.AddCell(tableT5Column1);
                tableColumn5RowT5.AddCell(tableT5Column2);

                float[] widthsColumn5RowT5 = new float[] { 50, 50 };
                tableColumn5RowT5.SetWidths(widthsColumn5RowT5);
                //---------------------------------------------------------

                PdfPTable tableColumn5RowT6 = new PdfPTable(2);
                tableColumn5RowT6.DefaultCell.Border = 0;
                // The half-width label row for the mark's representation sits on the left, above
                // the mark cell.
                tableColumn5RowT6.WidthPercentage = 50;
                tableColumn5RowT6.HorizontalAlignment = Element.ALIGN_LEFT;


                PdfPCell tableColumn5RowT6Column1 = new PdfPCell();
                tableColumn5RowT6Column1.AddElement(new Paragraph("54", baseAllFont));
                tableColumn5RowT6Column1.VerticalAlignment = PdfPCell.BOTTOM;
                PdfPCell tableColumn5RowT6Column2 = new PdfPCell();
                tableColumn5RowT6Column2.VerticalAlignment = PdfPCell.BOTTOM;
                tableColumn5RowT6Column2.AddElement(new Paragraph("Representation of Trade mark", baseAllFont));

                tableColumn5RowT6.AddCell(tableColumn5RowT6Column1);
                tableColumn5RowT6.AddCell(tableColumn5RowT6Column2);

                // The relative widths sum to 50 in a table that is 50% of the page, so the code
                // column takes 10% of the table, or 5% of the page.
                float[] widthsColumn5RowT6 = new float[] { 5f, 45 };
                tableColumn5RowT6.SetWidths(widthsColumn5RowT6);
                //-------------------------------------------------------------
                document.Add(tableRow1);
                // Tables appear on the page in the order they are added, not the order they were
                // built. The representation label is added before the mark and declaration row,
                // and the single-space paragraphs add vertical gaps between sections.
                document.Add(new Paragraph(" "));
                document.Add(tableNature);
                document.Add(new Paragraph(" "));
                document.Add(tableMain2);
                document.Add(tableColumn1);
                document.Add(tableColumn4Row3);
                document.Add(tableColumn4R3T);
                document.Add(tableColumn5RowT4);
                document.Add(tableColumn5RowT4EndColumn2);
                document.Add(new Paragraph(" "));
                document.Add(tableColumn5Row5);
                document.Add(tableColumn5R5str);
                document.Add(tableColumn66);
                document.Add(new Paragraph(" "));
                document.Add(tableColumn5RowT6);
                document.Add(tableColumn5RowT5);

                //-------------------------------------------------------------
                document.Close();
                //-------------------------------------------------------------
                //Using iTextSharp's PdfReader and PdfStamper classes, the generated PDF is reopened and a grey watermark is written diagonally across every page.

                PdfReader reader = new PdfReader(pdfDocumentLocation + sPDFFileName + "T.pdf");

                // Create truncates any older "<name>.pdf", so none of its bytes stay in the file.
                FileStream fs = new FileStream(pdfDocumentLocation + sPDFFileName + ".pdf", FileMode.Create);
                // The stamper copies each page of the temporary file into fs. The final file is
                // complete only after stamper.Close(), so the stamper must be closed before the
                // stream and the reader.
                PdfStamper stamper = new PdfStamper(reader, fs);

                // PdfReader numbers pages from 1, so the loop runs from 1 to NumberOfPages
                // inclusive.
                for (int i = 1; i <= reader.NumberOfPages; i++)
                {
                    // The page size takes rotation into account, so the centre point is right on
                    // rotated pages too; for A4, 595×842 points, the text is centred at (297.5,
                    // 421).
                    iTextSharp.text.Rectangle pageSize = reader.GetPageSizeWithRotation(i);

                    // Under-content is drawn beneath each page's existing content, so the form's
                    // text stays readable on top of the watermark.
                    PdfContentByte cb = stamper.GetUnderContent(i);
                    // Helvetica-Bold is a standard PDF font, so with embedding off it is
                    // referenced rather than embedded; the text is 60 points.
                    cb.SetFontAndSize(BaseFont.CreateFont("Helvetica-Bold", "Cp1252",
                                                    false), 60);
                    // Creating an extended graphics state (GState) and setting its fill opacity to 30%.

                    PdfGState gstate = new PdfGState();
                    gstate.FillOpacity = 0.3F;
                    // The graphics state has to be set on the content before the fill colour and
                    // text, so that the opacity applies to the text drawn after it.
                    cb.SetGState(gstate);
                    // Changing the fill color
                    cb.SetColorFill(BaseColor.GRAY);
                    cb.BeginText();
                    // The text is centred on the page's midpoint and rotated 45 degrees
                    // counter-clockwise.
                    cb.ShowTextAligned(Element.ALIGN_CENTER, "CLIENT GENERATED", pageSize.Width / 2, pageSize.Height / 2, 45);
                    cb.EndText();
                }

                // The reader is closed only after the stamper has finished; this releases the
                // temporary file so the File.Delete below can remove it.
                stamper.Close();
                fs.Close();
                reader.Close();
                //-----------------------------------------------------
                File.Delete(pdfDocumentLocation + sPDFFileName + "T.pdf");
                //------------------------------------------------------------    
                pdfRes.documentURL = pdfDocumentLocation + sPDFFileName + ".pdf";

                // This line is reached only when every earlier step, including the file delete,
                // has completed.
                pdfRes.noError = true;
            }
            catch (Exception ex)
            {
                // Only the exception message is kept; the exception type and stack trace are lost,
                // and callers know of failure only through noError.
                pdfRes.noError = false;
                pdfRes.errorMessage = ex.Message;
                pdfRes.documentURL = "";
            }
            return pdfRes;
        }
        /// <summary>
        /// Builds a multi-line address block, one field per line. A null record gives an empty
        /// string. Name, address and country code are always appended. Town, zip code, phone, fax
        /// and email are skipped only when they are the empty string; a null field is not equal to
        /// "" and adds an empty line. A record with a name, an address, country "ZA", an empty town
        /// and zip and a phone of "123" gives four lines: name, address, ZA and "Phone :123".
        /// </summary>
        private string AddressToString(ApplicantObject p_addressForService)
        {
            string adFServStr = "";
            StringBuilder sbAdServ = new StringBuilder();
            if (p_addressForService != null)
            {
                sbAdServ.AppendLine(p_addressForService.name);
                sbAdServ.AppendLine(p_addressForService.address);
                if (p_addressForService.town != "")
                    sbAdServ.AppendLine(p_addressForService.town);
                sbAdServ.AppendLine(p_addressForService.countryCode);
                if (p_addressForService.zipCode != "")
                    sbAdServ.AppendLine(p_addressForService.zipCode);
                if (p_addressForService.phone != "")
                    sbAdServ.AppendLine("Phone :" + p_addressForService.phone);
                if (p_addressForService.fax != "")
                    sbAdServ.AppendLine("Fax :" + p_addressForService.fax);
                if (p_addressForService.email != "")
                    sbAdServ.AppendLine("Email :" + p_addressForService.email);
            }
            adFServStr += sbAdServ.ToString();

            return adFServStr;
        }
        /// <summary>
        /// Formats a date string as day/month/year with a two-digit day and month. "D2" pads single
        /// digits, so day 5 of month 3 gives "05/03/" followed by the year. DateTime.Parse uses the
        /// current culture, so how a string is read depends on the machine's settings. Text that
        /// fails to parse gives an empty string instead of an exception.
        /// </summary>
        private string CustomizeDate(string unformattedDate)
        {
            string formattedDate = "";
            try
            {
                formattedDate = DateTime.Parse(unformattedDate).Day.ToString("D2") + "/" + DateTime.Parse(unformattedDate).Month.ToString("D2") + "/" + DateTime.Parse(unformattedDate).Year.ToString();
            }
            catch (Exception)
            {
                formattedDate = "";
            }
            return formattedDate;
        }
        /// <summary>
        /// Joins each entry's association text with semicolons. Every entry is prefixed with ";",
        /// and CleanUpValues then removes the leading one, so entries "A" and "B" build ";A;B" and
        /// return "A;B". A null or empty array builds "" and returns "".
        /// </summary>
        private string FormatAssociation(AssociationsObject[] assocList)
        {
            string formattedAssoc = "";
            if (assocList != null)
            {
                if (assocList.Length != 0)
                {
                    for (int i = 0; i < assocList.Length; i++)
                    {
                        formattedAssoc += ";" + assocList[i].association;
                    }
                }
            }
            return this.CleanUpValues(formattedAssoc);
        }
        /// <summary>
        /// Removes the first character of the value. FormatAssociation relies on this to drop its
        /// leading separator, so ";A;B" becomes "A;B". A null or empty input returns the empty
        /// string.
        /// </summary>
        private string CleanUpValues(string unCleanValue)
        {
            string cleanValue = "";
            if (!string.IsNullOrEmpty(unCleanValue))
            {
                cleanValue = unCleanValue.Remove(0, 1);
            }
            return cleanValue;
        }
        /// <summary>
        /// Formats a date string as a two-digit day, the English month name and the year, separated
        /// by spaces. Day 5 of month 3 gives "05 March " followed by the year. Parsing uses the
        /// current culture as in CustomizeDate, and failure gives an empty string.
        /// </summary>
        private string CustomizeToFullDate(string unformattedDate)
        {
            string fullDate = "";
            try
            {
                fullDate = DateTime.Parse(unformattedDate).Day.ToString("D2") + " " + GetFullMonth(DateTime.Parse(unformattedDate).Month) + " " + DateTime.Parse(unformattedDate).Year.ToString();
            }
            catch (Exception)
            {
                fullDate = "";
            }
            return fullDate;
        }
        /// <summary>
        /// Maps 1 to 12 onto English month names; any other number leaves the result as the empty
        /// string.
        /// </summary>
        private string GetFullMonth(int p_month)
        {
            string mName = "";
            switch (p_month)
            {
                case 1:
                    mName = "January";
                    break;
                case 2:
                    mName = "February";
                    break;
                case 3:
                    mName = "March";
                    break;
                case 4:
                    mName = "April";
                    break;
                case 5:
                    mName = "May";
                    break;
                case 6:
                    mName = "June";
                    break;
                case 7:
                    mName = "July";
                    break;
                case 8:
                    mName = "August";
                    break;
                case 9:
                    mName = "September";
                    break;
                case 10:
                    mName = "October";
                    break;
                case 11:
                    mName = "November";
                    break;
                case 12:
                    mName = "December";
                    break;

            }

            return mName;
        }
        /// <summary>
        /// Formats the number with exactly two decimals, rounding the rest: 3.456 gives "3.46" and
        /// 2.5 gives "2.50". The decimal separator follows the current culture.
        /// </summary>
        private string DecimalFormat(double myNumber)
        {
            string moneyFormatted = "";
            try
            {
                moneyFormatted = String.Format("{0:0.00}", myNumber);
            }
            catch (Exception)
            {
                moneyFormatted = "0.00";
            }
            return moneyFormatted;
        }
    }
}
