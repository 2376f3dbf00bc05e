/*
 * Builds the South African trade mark application form as A4 PDF pages with iTextSharp, either for
 * a single application or for several applications in one file. Each public overload reads the
 * output folder from the TMDocuments app setting and writes the form's tables to a temporary file
 * ending in "T.pdf". It then reopens that file with PdfReader and PdfStamper, lays a grey diagonal
 * "CLIENT GENERATED" watermark under every page into the final ".pdf", and deletes the temporary
 * file. Form content comes from TMAObject fields, from private helpers that format addresses and
 * associations, and from a customer code held in the shared GlobalVariables. Any failure is caught
 * and reported through the returned PDFGenerationResponse rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Configuration;

namespace TorteVik.Classes
{
    /// <summary>
    /// Holds no fields. Every call builds its own Document, fonts and tables, so the only things
    /// that carry over between calls are the files on disk and whatever GlobalVariables holds.
    /// </summary>
    public class CreateTMAPDF
    {
        #region Public Methods

        /// <summary>
        /// Generates the trade mark application PDF
        /// </summary>
        public PDFGenerationResponse GenerateTMAPDF(TMAObject tm1Object, string pdfFileName)
        {
            // Lays out a single application as a series of PdfPTable sections. The header and
            // office-use tables are added to the page as soon as they are built, and the rest are
            // added in a fixed order near the end. The response starts empty and is filled either
            // at the end of the try block or in the catch, so the caller always gets an object
            // back instead of an exception.
            PDFGenerationResponse response = new PDFGenerationResponse();
            // Creation of the document with A4 size
            Document document = new Document(PageSize.A4);
            try
            {
                // Folder for both the temporary file and the final file. The setting is joined to
                // the file name by plain string concatenation, so it must already end with a path
                // separator. If the setting is missing, the null value concatenates as empty and
                // the paths become relative to the process's working directory.
                string pdfPath = ConfigurationManager.AppSettings["TMDocuments"];
                // Holds the same value as pdfFileName; the paths below use the two names
                // interchangeably.
                string fileName = pdfFileName;

                // Creation of an instance of the PdfWriter
                PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(pdfPath + fileName + "T.pdf", FileMode.Create));

                //Create the fonts and styles
                iTextSharp.text.Font smallChallanSmall = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 6, iTextSharp.text.Font.NORMAL);
                // Font roles: the 6-point font is the fallback for crowded content, 8-point bold
                // sets the statutory headings, and 8-point normal carries most labels and values.
                // The underlined 8-point font draws the signature line, 10-point prints the
                // customer-code caption, and 11-point bold prints the code itself. The 20- and
                // 15-point bold fonts are for the mark word, the MISSING PICTURE notice and the
                // application number.
                iTextSharp.text.Font headerChallanSmall = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 8, iTextSharp.text.Font.BOLD);
                iTextSharp.text.Font normalChallanNormal = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 8, iTextSharp.text.Font.NORMAL);
                iTextSharp.text.Font normalIChallanNormal = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 8, iTextSharp.text.Font.UNDERLINE);
                iTextSharp.text.Font headerChallan = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 11, iTextSharp.text.Font.BOLD);
                iTextSharp.text.Font smallHeaderChallanNormal = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, iTextSharp.text.Font.NORMAL);
                // 20-point bold, whatever the variable name says. It is used for the MISSING
                // PICTURE notice and for mark words shorter than 50 characters.
                iTextSharp.text.Font headerChallanLargeNormal = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 20, iTextSharp.text.Font.BOLD);
                iTextSharp.text.Font headerChallanLargeBold = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 15, iTextSharp.text.Font.BOLD);
                iTextSharp.text.Font arialHeaderChallanLargeBold = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.TIMES_ROMAN, 15, iTextSharp.text.Font.BOLD);
                iTextSharp.text.Font arialUnderlineHeaderChallanLargeBold = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.TIMES_ROMAN, 15, iTextSharp.text.Font.BOLD);
                arialUnderlineHeaderChallanLargeBold.IsUnderlined();

                // Opening the document
                document.Open();

                //Create the Table For the PDF
                PdfPTable vtcTable = new PdfPTable(2);
                // DefaultCell only styles cells that the table creates itself from text or
                // phrases. The PdfPCell objects added below keep their own settings, which is why
                // cells that should be unframed set NO_BORDER on themselves.
                vtcTable.DefaultCell.Border = Rectangle.NO_BORDER;
                vtcTable.WidthPercentage = 100;
                vtcTable.HorizontalAlignment = Element.ALIGN_LEFT;

                //Create the inner cells
                //Create the left most cell
                PdfPCell headerCell = new PdfPCell();
                headerCell.VerticalAlignment = Element.ALIGN_CENTER;
                // AddElement puts each Paragraph into the cell's composite content, so each one
                // keeps its own font and starts on its own line. Paragraphs holding a single space
                // act as blank spacer lines.
                headerCell.AddElement(new Paragraph(("REPUBLIC OF SOUTH AFRICA"), headerChallanSmall));
                headerCell.AddElement(new Paragraph(("TRADE MARKS ACT, 1993"), headerChallanSmall));
                headerCell.AddElement(new Paragraph(" "));
                headerCell.AddElement(new Paragraph(("APPLICATION FOR THE REGISTRATION OF A TRADE MARK"), headerChallanSmall));
                headerCell.AddElement(new Paragraph(("Section 9, 14, 42,43 and 63-Regulation 11, 56 and 57"), headerChallanSmall));
                headerCell.AddElement(new Paragraph(" "));
                // This long sentence wraps inside the left column, which takes 65 of the 100
                // relative width units.
                headerCell.AddElement(new Paragraph(("APPLICATION FOR THE REGISTRATION OF THE ACCOMPANYING TRADE MARK IS HEREBY MADE BY THE UNDERMENTIONED APPLICANT"), normalChallanNormal));
                headerCell.AddElement(new Paragraph(("  "), normalChallanNormal));
                // Removes the frame from the headings cell, so only the customer-code panel beside
                // it is boxed.
                headerCell.Border = Rectangle.NO_BORDER;

                PdfPCell innerCell2 = new PdfPCell();
                // The panel keeps its default border, which draws it as a box. FixedHeight sets
                // this cell to 90 points instead of sizing it to its content.
                innerCell2.FixedHeight = 90f;
                innerCell2.AddElement(new Paragraph(" "));
                innerCell2.AddElement(new Paragraph((" "), normalChallanNormal));
                Paragraph cipcCustCode = new Paragraph(("CIPC CUSTOMER CODE"), smallHeaderChallanNormal);
                cipcCustCode.Alignment = Element.ALIGN_CENTER;
                innerCell2.AddElement(cipcCustCode);
                innerCell2.AddElement(new Paragraph(" "));
                // The customer code is read from the static GlobalVariables, not from tm1Object,
                // so the form prints whatever value that member holds at the moment this line
                // runs.
                Paragraph cipcCustCodeValue = new Paragraph((GlobalVariables.userOrgPKID), headerChallan);
                cipcCustCodeValue.Alignment = Element.ALIGN_CENTER;
                innerCell2.AddElement(cipcCustCodeValue);
                innerCell2.AddElement(new Paragraph(" "));
                innerCell2.AddElement(new Paragraph(" "));

                // Centred blank paragraph at the bottom of the panel; it adds one more line of
                // space under the code.
                Paragraph forDocId = new Paragraph((" "), normalChallanNormal);
                forDocId.Alignment = Element.ALIGN_CENTER;
                innerCell2.AddElement(forDocId);

                innerCell2.VerticalAlignment = Element.ALIGN_CENTER;

                //Add the inner cells to the Table
                vtcTable.AddCell(headerCell);
                vtcTable.AddCell(innerCell2);
                // The header band goes onto the page first, ahead of every other section of the
                // form.
                document.Add(vtcTable);

                //Create the relative widths of the left most and right most cells
                float[] widthsTableVTC = new float[] { 65.0f, 35.0f };
                vtcTable.SetWidths(widthsTableVTC);

                // For office use only
                PdfPTable forOfficeUseOnlyTable = new PdfPTable(1);
                forOfficeUseOnlyTable.DefaultCell.Border = Rectangle.NO_BORDER;
                // A narrow box at 45% of the text width, pinned to the left margin, that carries
                // only the centred "For Office Use Only" caption.
                forOfficeUseOnlyTable.WidthPercentage = 45;
                forOfficeUseOnlyTable.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell forOfficeUseOnlyHeaderCell = new PdfPCell();
                Paragraph officeUseOnlyHeaderPara = new Paragraph(("For Office Use Only"), normalChallanNormal);
                forOfficeUseOnlyHeaderCell.Colspan = 5;
                officeUseOnlyHeaderPara.Alignment = Element.ALIGN_CENTER;
                forOfficeUseOnlyHeaderCell.AddElement(officeUseOnlyHeaderPara);

                //Create data cell
                PdfPCell forOfficeUseOnlyDataCell = new PdfPCell();
                forOfficeUseOnlyDataCell.VerticalAlignment = Element.ALIGN_LEFT;

                forOfficeUseOnlyTable.AddCell(forOfficeUseOnlyHeaderCell);

                // Added straight after the header, so the office-use box sits directly below the
                // header band.
                document.Add(forOfficeUseOnlyTable);

                //Create Table2
                PdfPTable table2 = new PdfPTable(6);
                // A six-column grid that receives twelve cells, so it renders as two rows. The
                // first row pairs the application number with the agent's reference, and the
                // second pairs the filing date with the GPA number.
                table2.DefaultCell.Border = Rectangle.NO_BORDER;
                table2.WidthPercentage = 100;
                table2.HorizontalAlignment = Element.ALIGN_LEFT;

                //21 Column
                PdfPCell innerCell3 = new PdfPCell();
                innerCell3.VerticalAlignment = Element.ALIGN_CENTER;
                // Field numbers such as "21" and "22" are printed as literal text in the narrow
                // first column.
                innerCell3.AddElement(new Paragraph("21", normalChallanNormal));

                //Description Application Number
                PdfPCell appDescCell = new PdfPCell();
                appDescCell.AddElement(new Paragraph(("Application Number"), normalChallanNormal));
                appDescCell.VerticalAlignment = Element.ALIGN_CENTER;

                //Application Number Value
                PdfPCell appNumCell = new PdfPCell();
                appNumCell.VerticalAlignment = Element.ALIGN_RIGHT;
                // The value cell always shows the literal "NONE" in 15-point bold; nothing from
                // tm1Object feeds it.
                appNumCell.AddElement(new Paragraph("NONE", headerChallanLargeBold));

                PdfPCell innerCell5 = new PdfPCell();
                // Borderless gap column that separates the left half of the grid from the right
                // half.
                innerCell5.Border = Rectangle.NO_BORDER;
                innerCell5.VerticalAlignment = Element.ALIGN_RIGHT;
                innerCell5.AddElement(new Paragraph((""), normalChallanNormal));

                PdfPCell innerCell6 = new PdfPCell();
                innerCell6.VerticalAlignment = Element.ALIGN_RIGHT;
                innerCell6.AddElement(new Paragraph(("Agent's Reference"), normalChallanNormal));

                PdfPCell innerCell7 = new PdfPCell();
                innerCell7.VerticalAlignment = Element.ALIGN_RIGHT;
                // The value box for the agent's reference is left empty; the empty-string
                // paragraph only gives the cell content.
                innerCell7.AddElement(new Paragraph((""), normalChallanNormal));

                // Cells fill the grid from left to right, so these six calls complete the first
                // row in this order.
                table2.AddCell(innerCell3);
                table2.AddCell(appDescCell);
                table2.AddCell(appNumCell);
                table2.AddCell(innerCell5);
                table2.AddCell(innerCell6);
                table2.AddCell(innerCell7);
                //Create the cell sizes
                float[] widthsTable2 = new float[] { 5f, 30.0f, 22.4f, 10f, 30.0f, 30.0f };
                // The relative widths sum to 127.4. The first column therefore gets 5/127.4, about
                // 3.9% of the table width, the number value column about 17.6%, and each reference
                // column about 23.5%.
                table2.SetWidths(widthsTable2);

                //22 Column
                PdfPCell innerCell8 = new PdfPCell();
                innerCell8.AddElement(new Paragraph("22", normalChallanNormal));

                PdfPCell innerCell9 = new PdfPCell();
                innerCell9.AddElement(new Paragraph(("Filing date"), normalChallanNormal));

                PdfPCell innerCell10 = new PdfPCell();
                // The filing date is always the fixed text "Not Assigned".
                innerCell10.AddElement(new Paragraph(("Not Assigned"), normalChallanNormal));

                PdfPCell innerCell11 = new PdfPCell();
                innerCell11.AddElement(new Paragraph((""), normalChallanNormal));
                // Borderless gap cell for the second row, matching innerCell5 in the first row so
                // the columns line up.
                innerCell11.Border = Rectangle.NO_BORDER;


                PdfPCell innerCell12 = new PdfPCell();
                innerCell12.AddElement(new Paragraph(("GPA Number "), normalChallanNormal));

                PdfPCell innerCell13 = new PdfPCell();
                innerCell13.AddElement(new Paragraph((""), normalChallanNormal));

                // These six cells close the second row. iText prints only complete rows, so a cell
                // count that is not a multiple of six would leave the last partial row off the
                // page.
                table2.AddCell(innerCell8);
                table2.AddCell(innerCell9);
                table2.AddCell(innerCell10);
                table2.AddCell(innerCell11);
                table2.AddCell(innerCell12);
                table2.AddCell(innerCell13);

                // Create the nature table
                PdfPTable table3 = new PdfPTable(3);
                // One row of three cells: a tag, the legend of nature codes, and an empty value
                // box.
                table3.DefaultCell.Border = Rectangle.NO_BORDER;
                table3.WidthPercentage = 100;
                table3.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell innerCellA = new PdfPCell();
                innerCellA.VerticalAlignment = Element.ALIGN_CENTER;
                innerCellA.AddElement(new Paragraph("NA", normalChallanNormal));

                PdfPCell innerCellB = new PdfPCell();
                innerCellB.AddElement(new Paragraph(("Nature(O = Ordinary, CE = Certification, CO = Collective, CU = Honest Concurrent User)"), normalChallanNormal));
                innerCellB.VerticalAlignment = Element.ALIGN_CENTER;

                PdfPCell innerCellC = new PdfPCell();
                // The nature value is never filled from tm1Object; the box stays empty.
                innerCellC.AddElement(new Paragraph((""), normalChallanNormal));
                innerCellC.VerticalAlignment = Element.ALIGN_RIGHT;

                table3.AddCell(innerCellA);
                table3.AddCell(innerCellB);
                table3.AddCell(innerCellC);

                //Create the cell sizes
                float[] widthsTable3 = new float[] { 3f, 80f, 3f };
                // The widths sum to 86, so the legend gets about 93% of the row and each narrow
                // side column about 3.5%.
                table3.SetWidths(widthsTable3);

                //Create the applicant and address for service heading table
                PdfPTable table4 = new PdfPTable(4);
                // Heading row of two label pairs: the applicant on the left and the address for
                // service on the right.
                table4.DefaultCell.Border = Rectangle.NO_BORDER;
                table4.WidthPercentage = 100;
                table4.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell innerCell74A = new PdfPCell();
                innerCell74A.VerticalAlignment = Element.ALIGN_CENTER;
                innerCell74A.AddElement(new Paragraph(("73"), normalChallanNormal));

                PdfPCell innerCell74B = new PdfPCell();
                innerCell74B.AddElement(new Paragraph(("Applicant"), normalChallanNormal));
                innerCell74B.VerticalAlignment = Element.ALIGN_CENTER;

                PdfPCell innerCellD = new PdfPCell();
                innerCellD.AddElement(new Paragraph(("74"), normalChallanNormal));
                innerCellD.VerticalAlignment = Element.ALIGN_RIGHT;

                PdfPCell innerCellE = new PdfPCell();
                innerCellE.AddElement(new Paragraph(("Address For Service"), normalChallanNormal));
                innerCellE.VerticalAlignment = Element.ALIGN_RIGHT;

                table4.AddCell(innerCell74A);
                table4.AddCell(innerCell74B);
                table4.AddCell(innerCellD);
                table4.AddCell(innerCellE);

                //Create the cell sizes
                float[] widthsTable74 = new float[] { 4f, 50f, 4f, 50f };
                // The widths sum to 108, so each label column gets about 46.3% of the width and
                // each tag column about 3.7%. This roughly lines up with the 50/50 body table
                // below.
                table4.SetWidths(widthsTable74);

                // Create the applicant and address for service table
                PdfPTable table5 = new PdfPTable(2);
                // Two-column body under those headings: all applicants on the left, the single
                // address for service on the right.
                table5.DefaultCell.Border = Rectangle.NO_BORDER;
                table5.WidthPercentage = 100;
                table5.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell innerCellD1 = new PdfPCell();
                innerCellD1.VerticalAlignment = Element.ALIGN_CENTER;

                // The font switches on the number of applicants. With zero, one or two applicants
                // each block uses 8 points; with three or more it uses 6 points so the list fits.
                // A null applicant array throws on Length, and the catch below reports it.
                if (tm1Object.applicant.Length <= 2)
                {
                    for (int i = 0; i < tm1Object.applicant.Length; i++)
                    {
                        // Each applicant becomes one multi-line Phrase from AddressToString,
                        // followed by a blank paragraph that separates it from the next applicant.
                        // A null entry yields an empty string, so only the spacer appears.
                        innerCellD1.AddElement(new Phrase(AddressToString(tm1Object.applicant[i]), normalChallanNormal));
                        innerCellD1.AddElement(new Paragraph(" ", normalChallanNormal));
                    }
                }
                else
                {
                    for (int i = 0; i < tm1Object.applicant.Length; i++)
                    {
                        innerCellD1.AddElement(new Phrase(AddressToString(tm1Object.applicant[i]), smallChallanSmall));
                        innerCellD1.AddElement(new Paragraph(" ", smallChallanSmall));
                    }
                }

                PdfPCell innerCellE1 = new PdfPCell();

                // Sets the address-for-service cell to 90 points instead of sizing it to the
                // address text.
                innerCellE1.FixedHeight = 90f;
                // Always uses the 8-point font because there is only one address. A null
                // addressForService produces an empty string and leaves the cell blank.
                innerCellE1.AddElement(new Phrase(AddressToString(tm1Object.addressForService), normalChallanNormal));
                innerCellE1.VerticalAlignment = Element.ALIGN_CENTER;

                table5.AddCell(innerCellD1);
                table5.AddCell(innerCellE1);

                //Create the cell sizes
                float[] widthsTable75 = new float[] { 50f, 50 };
                // The equal relative widths split the row into two halves of 50% each.
                table5.SetWidths(widthsTable75);

                //Create the specification of goods and classification heading table
                PdfPTable table9 = new PdfPTable(5);
                // Heading row of five cells: the specification label, then the classification
                // label and its value on the same line.
                table9.DefaultCell.Border = Rectangle.NO_BORDER;
                table9.WidthPercentage = 100;
                table9.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell innerCell67 = new PdfPCell();
                innerCell67.VerticalAlignment = Element.ALIGN_CENTER;
                innerCell67.AddElement(new Paragraph(("57"), normalChallanNormal));

                PdfPCell innerCell68 = new PdfPCell();
                innerCell68.AddElement(new Paragraph(("Specification of Goods/Services"), normalChallanNormal));
                innerCell68.VerticalAlignment = Element.ALIGN_CENTER;

                // The cells these variables held are already inside table4, so pointing the
                // variables at new cells leaves table4 unchanged. From here on they hold table9's
                // cells.
                innerCell74B = new PdfPCell();
                innerCell74B.AddElement(new Paragraph(("51"), normalChallanNormal));
                innerCell74B.VerticalAlignment = Element.ALIGN_CENTER;

                innerCellD = new PdfPCell();
                innerCellD.AddElement(new Paragraph(("International Classification"), normalChallanNormal));
                innerCellD.VerticalAlignment = Element.ALIGN_CENTER;

                innerCellE = new PdfPCell();
                // The classification number is printed exactly as stored, in the narrow last
                // column.
                innerCellE.AddElement(new Paragraph((tm1Object.internationalClassificationNumber), normalChallanNormal));
                innerCellE.VerticalAlignment = Element.ALIGN_CENTER;

                table9.AddCell(innerCell67);
                table9.AddCell(innerCell68);
                table9.AddCell(innerCell74B);
                table9.AddCell(innerCellD);
                table9.AddCell(innerCellE);

                //Create the cell sizes
                float[] widthsTable9 = new float[] { 5f, 40f, 5f, 45f, 5f };
                // The widths sum to 100, so they read directly as percentages; the classification
                // value gets only 5% of the row.
                table9.SetWidths(widthsTable9);

                //Create the specification and goods belonging to table
                PdfPTable table6 = new PdfPTable(1);
                // Full-width single-column table that holds the whole specification text in one
                // cell.
                table6.DefaultCell.Border = Rectangle.NO_BORDER;
                table6.WidthPercentage = 100;
                table6.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell innerCell71 = new PdfPCell();
                innerCell71.VerticalAlignment = Element.ALIGN_CENTER;
                // Specifications of 1000 characters or more drop to the 6-point font. A
                // 999-character text stays at 8 points, while a 1000-character one shrinks. A null
                // goodsAndServices throws on Length, and the catch reports it.
                if (tm1Object.goodsAndServices.Length < 1000)
                {
                    innerCell71.AddElement(new Paragraph(tm1Object.goodsAndServices, normalChallanNormal));
                }
                else
                {
                    innerCell71.AddElement(new Paragraph(tm1Object.goodsAndServices, smallChallanSmall));
                }

                table6.AddCell(innerCell71);

                //Create the endorsements heading table
                PdfPTable table10 = new PdfPTable(2);
                // Heading row for the endorsements box: a tag cell and a caption cell.
                table10.DefaultCell.Border = Rectangle.NO_BORDER;
                table10.WidthPercentage = 100;
                table10.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell innerCell69 = new PdfPCell();
                innerCell69.VerticalAlignment = Element.ALIGN_CENTER;
                innerCell69.AddElement(new Paragraph(("58"), normalChallanNormal));

                PdfPCell innerCell70 = new PdfPCell();
                innerCell70.VerticalAlignment = Element.ALIGN_CENTER;
                innerCell70.AddElement(new Paragraph((" Endorsements"), normalChallanNormal));

                table10.AddCell(innerCell69);
                table10.AddCell(innerCell70);

                //Create the cell sizes
                float[] widthsTable10 = new float[] { 5f, 95f };
                // Splits the row 5% for the tag and 95% for the caption.
                table10.SetWidths(widthsTable10);

                //Create the endorsements table
                PdfPTable table11 = new PdfPTable(1);
                table11.DefaultCell.Border = 30;
                table11.WidthPercentage = 100;
                table11.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell innerCell72 = new PdfPCell();
                innerCell72.VerticalAlignment = Element.ALIGN_CENTER;
                // Only the exact empty string takes the else branch, where a single space keeps
                // one line of content in the cell. Any other value, including whitespace, is
                // printed as given.
                if (tm1Object.endorsement != "")
                {
                    innerCell72.AddElement(new Paragraph(tm1Object.endorsement, normalChallanNormal));
                }
                else
                {
                    innerCell72.AddElement(new Paragraph(" ", normalChallanNormal));
                }

                table11.AddCell(innerCell72);

                // Create the convention priority table
                PdfPTable table12 = new PdfPTable(7);
                // Header row for convention priority: a wide caption followed by three
                // tag-and-label pairs for number, date and country.
                table12.DefaultCell.Border = Rectangle.NO_BORDER;
                table12.WidthPercentage = 100;
                table12.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell innerCell75 = new PdfPCell();
                innerCell75.VerticalAlignment = Element.ALIGN_CENTER;
                innerCell75.AddElement(new Paragraph((" Convention Priority claimed"), normalChallanNormal));

                PdfPCell innerCell76 = new PdfPCell();
                innerCell76.AddElement(new Paragraph(("31 "), normalChallanNormal));
                innerCell76.VerticalAlignment = Element.ALIGN_CENTER;

                PdfPCell innerCell77 = new PdfPCell();
                innerCell77.AddElement(new Paragraph((" Number"), normalChallanNormal));

                PdfPCell innerCell78 = new PdfPCell();
                // This FixedHeight is set on innerCell75, the caption cell, so that cell gets the
                // 15-point height. innerCell78, created on the line above, keeps its natural
                // height.
                innerCell75.FixedHeight = 15f;
                innerCell78.AddElement(new Paragraph(("32 "), normalChallanNormal));
                innerCell78.VerticalAlignment = Element.ALIGN_CENTER;

                PdfPCell innerCell79 = new PdfPCell();
                innerCell79.VerticalAlignment = Element.ALIGN_RIGHT;
                innerCell79.AddElement(new Paragraph(("Date "), normalChallanNormal));

                PdfPCell innerCell80 = new PdfPCell();
                innerCell80.AddElement(new Paragraph(("33 "), normalChallanNormal));
                innerCell80.VerticalAlignment = Element.ALIGN_CENTER;

                PdfPCell innerCell81 = new PdfPCell();
                innerCell81.VerticalAlignment = Element.ALIGN_RIGHT;
                innerCell81.AddElement(new Paragraph((" Country"), normalChallanNormal));

                // Exactly seven cells go in, one complete row for a seven-column table.
                table12.AddCell(innerCell75);
                table12.AddCell(innerCell76);
                table12.AddCell(innerCell77);
                table12.AddCell(innerCell78);
                table12.AddCell(innerCell79);
                table12.AddCell(innerCell80);
                table12.AddCell(innerCell81);

                //Create the cell sizes
                float[] widthsTable12 = new float[] { 30f, 5f, 25f, 5f, 25f, 5f, 25f };
                // The widths sum to 120. The caption takes 30/120 = 25%, each tag about 4.2%, and
                // each label about 20.8%. The six right-hand columns together make up 90/120 = 75%
                // of the row.
                table12.SetWidths(widthsTable12);

                // Create the convention priority table second row

                PdfPTable table13 = new PdfPTable(3);
                table13.DefaultCell.Border = Rectangle.NO_BORDER;
                // At 75% width and right-aligned, this table lines up with the six columns after
                // the caption in table12, which also total 75%. No widths are set, so its three
                // columns split that space equally.
                table13.WidthPercentage = 75;
                table13.HorizontalAlignment = Element.ALIGN_RIGHT;

                PdfPCell innerCell82 = new PdfPCell();
                innerCell82.VerticalAlignment = Element.ALIGN_RIGHT;
                // The number, date and country cells each walk the same priority array in the same
                // order, so line k of each cell belongs to the same claim. A null or empty array
                // gives each cell a single space instead.
                if (tm1Object.priority != null)
                {
                    if (tm1Object.priority.Length != 0)
                    {
                        for (int i = 0; i < tm1Object.priority.Length; i++)
                        {
                            // Every entry of priority must be non-null, because its fields are
                            // read directly.
                            innerCell82.AddElement(new Paragraph(tm1Object.priority[i].priorityNo, normalChallanNormal));
                        }
                    }
                    else
                    {
                        innerCell82.AddElement(new Paragraph(" ", normalChallanNormal));
                    }
                }
                else
                {
                    innerCell82.AddElement(new Paragraph(" ", normalChallanNormal));
                }


                PdfPCell innerCell83 = new PdfPCell();
                if (tm1Object.priority != null)
                {
                    if (tm1Object.priority.Length != 0)
                    {
                        for (int i = 0; i < tm1Object.priority.Length; i++)
                        {
                            // The priority date is printed as stored; it is not passed through
                            // CustomizeDate.
                            innerCell83.AddElement(new Paragraph(tm1Object.priority[i].priorityDate, normalChallanNormal));
                        }
                    }
                    else
                    {
                        innerCell83.AddElement(new Paragraph(" ", normalChallanNormal));
                    }
                }
                else
                {
                    innerCell83.AddElement(new Paragraph(" ", normalChallanNormal));
                }
                innerCell83.VerticalAlignment = Element.ALIGN_RIGHT;

                PdfPCell innerCell84 = new PdfPCell();
                innerCell84.VerticalAlignment = Element.ALIGN_RIGHT;
                if (tm1Object.priority != null)
                {
                    if (tm1Object.priority.Length != 0)
                    {
                        for (int i = 0; i < tm1Object.priority.Length; i++)
                        {
                            innerCell84.AddElement(new Paragraph(tm1Object.priority[i].priorityCountry, normalChallanNormal));
                        }
                    }
                    else
                    {
                        innerCell84.AddElement(new Paragraph(" ", normalChallanNormal));
                    }
                }
                else
                {
                    innerCell84.AddElement(new Paragraph(" ", normalChallanNormal));
                }

                table13.AddCell(innerCell82);
                table13.AddCell(innerCell83);
                table13.AddCell(innerCell84);

                //Create the Association table
                PdfPTable table14 = new PdfPTable(2);
                // Half-width box against the right margin that holds the "AS " label and the
                // association list.
                table14.DefaultCell.Border = Rectangle.NO_BORDER;
                table14.WidthPercentage = 50;
                table14.HorizontalAlignment = Element.ALIGN_RIGHT;

                PdfPCell innerCell85 = new PdfPCell();
                innerCell85.VerticalAlignment = Element.ALIGN_RIGHT;
                innerCell85.AddElement(new Paragraph(("AS "), normalChallanNormal));

                PdfPCell innerCell86 = new PdfPCell();
                // A null association array prints a blank. A non-null array is joined by
                // FormatAssociation into a semicolon-separated list, so two entries A and B print
                // as "A;B".
                if (tm1Object.association != null)
                {
                    innerCell86.AddElement(new Paragraph(FormatAssociation(tm1Object.association), normalChallanNormal));
                }
                else
                {
                    innerCell86.AddElement(new Paragraph(" ", normalChallanNormal));
                }
                innerCell86.VerticalAlignment = Element.ALIGN_RIGHT;

                table14.AddCell(innerCell85);
                table14.AddCell(innerCell86);

                //Create the Trade Mark Description Table
                PdfPTable table7 = new PdfPTable(2);
                // Bottom block of the form: the mark's representation on the left and the signed
                // declaration on the right.
                table7.DefaultCell.Border = Rectangle.NO_BORDER;
                table7.WidthPercentage = 100;
                table7.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell innerCell73 = new PdfPCell();
                innerCell73.VerticalAlignment = Element.ALIGN_MIDDLE;
                // The left cell has three outcomes. If displayDevice is set and the drawing has an
                // image location, the image is embedded. If displayDevice is set without a usable
                // drawing, MISSING PICTURE is shown. Otherwise the mark's word is printed in
                // capitals.
                if (tm1Object.displayDevice)
                {
                    if (tm1Object.drawing != null)
                    {
                        // Only the exact empty string counts as "no image" here; a null imageURL
                        // also goes on to Image.GetInstance.
                        if (tm1Object.drawing.imageURL != "")
                        {
                            // A nested one-column table is used so the image can be centred inside
                            // the outer cell.
                            PdfPTable table77 = new PdfPTable(1);
                            table77.DefaultCell.Border = Rectangle.NO_BORDER;
                            table77.HorizontalAlignment = Element.ALIGN_CENTER;

                            // Loads the image from the stored location. If it cannot be read,
                            // GetInstance throws and the whole document fails through the catch.
                            iTextSharp.text.Image imagePDF = iTextSharp.text.Image.GetInstance(tm1Object.drawing.imageURL);
                            imagePDF.Border = Rectangle.NO_BORDER;
                            // The pixel dimensions stored on the drawing drive the scaling below,
                            // not the loaded image's own size.
                            int width = tm1Object.drawing.imageWidth;
                            int height = tm1Object.drawing.imageHeight;
                            float scaleWidth = 0;
                            float scaleHeight = 0;

                            // Fits the image into a 160-point square while keeping its aspect
                            // ratio: the longer side becomes 160 and the other side shrinks by the
                            // same factor. For example, 400×200 gives 160×80 and 100×300 gives
                            // about 53.3×160. If either stored dimension is zero or negative, both
                            // sizes stay 0.
                            if (width > 0 && height > 0)
                            {
                                if (width > height)
                                {
                                    scaleWidth = 160;
                                    scaleHeight = (160f * height) / width;
                                }
                                else if (width < height)
                                {
                                    scaleHeight = 160;
                                    scaleWidth = (160f * width) / height;
                                }
                                else
                                {
                                    scaleHeight = 160;
                                    scaleWidth = 160;
                                }
                            }
                            // ScaleAbsolute sets the drawn width and height in points directly,
                            // whatever the image's native size.
                            imagePDF.ScaleAbsolute(scaleWidth, scaleHeight);

                            // The image cell has no border, so only the outer cell draws a frame
                            // around the picture.
                            PdfPCell table7a = new PdfPCell(imagePDF);
                            table7a.Border = Rectangle.NO_BORDER;
                            table77.AddCell(table7a);

                            innerCell73.AddElement(table77);
                        }
                        else
                        {
                            // The drawing exists but has no image location. The notice goes into
                            // the original cell, which has no fixed height, so this cell sizes to
                            // its text.
                            Paragraph missingPictureParagraph = new Paragraph(("MISSING PICTURE"), headerChallanLargeNormal);
                            missingPictureParagraph.Alignment = Element.ALIGN_CENTER;
                            innerCell73.AddElement(missingPictureParagraph);
                        }
                    }
                    else
                    {
                        // With no drawing at all, innerCell73 is replaced by a fresh cell, so its
                        // alignment is set again here. Two blank lines above and below the notice
                        // pad it vertically inside the fixed 110 points.
                        innerCell73 = new PdfPCell();
                        innerCell73.VerticalAlignment = Element.ALIGN_MIDDLE;
                        innerCell73.HorizontalAlignment = Element.ALIGN_CENTER;
                        innerCell73.FixedHeight = 110f;
                        innerCell73.AddElement(new Paragraph(" "));
                        innerCell73.AddElement(new Paragraph(" "));
                        innerCell73.AddElement(new Paragraph(("MISSING PICTURE"), headerChallanLargeNormal));
                        innerCell73.AddElement(new Paragraph(" "));
                        innerCell73.AddElement(new Paragraph(" "));
                    }
                }
                else
                {
                    // Word mark: the same fixed 110-point, centred cell, holding the denomination
                    // in capitals. A null denomination throws on Length, and the catch reports it.
                    innerCell73 = new PdfPCell();
                    innerCell73.VerticalAlignment = Element.ALIGN_MIDDLE;
                    innerCell73.HorizontalAlignment = Element.ALIGN_CENTER;
                    innerCell73.FixedHeight = 110f;
                    // Words under 50 characters print at 20 points; 50 or more drop to 15 points
                    // so long words fit the half-width cell. ToUpper applies the current culture's
                    // casing rules.
                    if (tm1Object.denomination.Length < 50)
                    {
                        Paragraph chargeTaskReferenceGT = new Paragraph((tm1Object.denomination.ToUpper()), headerChallanLargeNormal);
                        chargeTaskReferenceGT.Alignment = Element.ALIGN_CENTER;
                        innerCell73.AddElement(chargeTaskReferenceGT);
                    }
                    else
                    {
                        Paragraph chargeTaskReferenceGT = new Paragraph((tm1Object.denomination.ToUpper()), headerChallanLargeBold);
                        chargeTaskReferenceGT.Alignment = Element.ALIGN_CENTER;
                        innerCell73.AddElement(chargeTaskReferenceGT);
                    }
                }

                PdfPCell innerCell88 = new PdfPCell();
                // The declaration cell is fixed at 120 points and has no border, unlike the framed
                // representation cell beside it.
                innerCell88.FixedHeight = 120f;
                innerCell88.AddElement(new Paragraph(("The Applicant claims to be the proprietor of the accompanying"), normalChallanNormal));
                innerCell88.AddElement(new Paragraph(("trade mark which is proposed to be or is being used in respect"), normalChallanNormal));
                innerCell88.AddElement(new Paragraph(("of the aforementioned specification of goods/services"), normalChallanNormal));
                innerCell88.AddElement(new Paragraph(" "));
                innerCell88.AddElement(new Paragraph(("Date this day of: "), normalChallanNormal));
                innerCell88.AddElement(new Paragraph(("  "), normalChallanNormal));
                // A run of spaces ending in a full stop, set in the underlined font, draws a blank
                // line for the agent's signature.
                innerCell88.AddElement(new Paragraph(("                                                     ."), normalIChallanNormal));
                innerCell88.AddElement(new Paragraph((" Signature of authorized agent"), normalChallanNormal));
                innerCell88.VerticalAlignment = Element.ALIGN_CENTER;
                innerCell88.Border = Rectangle.NO_BORDER;

                //Add the cells to table7
                table7.AddCell(innerCell73);
                table7.AddCell(innerCell88);

                //Create the relative cell sizes
                float[] widthsTable7 = new float[] { 50f, 50 };
                // Splits the bottom block into two halves of 50% each.
                table7.SetWidths(widthsTable7);

                PdfPTable table8 = new PdfPTable(2);
                table8.DefaultCell.Border = Rectangle.NO_BORDER;
                // Half-width caption row placed directly above the representation block.
                table8.WidthPercentage = 50;
                table8.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell innerCell8650 = new PdfPCell();
                innerCell8650.AddElement(new Paragraph(("54"), normalChallanNormal));
                innerCell8650.VerticalAlignment = Element.ALIGN_RIGHT;

                PdfPCell innerCell866 = new PdfPCell();
                innerCell866.VerticalAlignment = Element.ALIGN_RIGHT;
                innerCell866.AddElement(new Paragraph(("Representation of Trade mark"), normalChallanNormal));

                table8.AddCell(innerCell8650);
                table8.AddCell(innerCell866);

                //Create the cell sizes
                float[] widthsTable8 = new float[] { 5f, 45f };
                // Inside the half-width table this gives the tag 10% and the caption 90%.
                table8.SetWidths(widthsTable8);
                //Add the tables into the document itself
                document.Add(table2);
                // The remaining tables go onto the page in reading order, with table8's caption
                // placed before table7 so it sits above the mark. The single-space paragraphs add
                // blank lines between groups.
                document.Add(new Paragraph(" "));
                document.Add(table3);
                document.Add(new Paragraph(" "));
                document.Add(table4);
                document.Add(table5);
                document.Add(table9);
                document.Add(table6);
                document.Add(table10);
                document.Add(table11);
                document.Add(new Paragraph(" "));
                document.Add(table12);
                document.Add(table13);
                document.Add(table14);
                document.Add(new Paragraph(" "));
                document.Add(table8);
                document.Add(table7);

                // Closing the document
                document.Close();

                //Stamp the watermark on every page of the final pdf
                PdfReader reader = new PdfReader(pdfPath + pdfFileName + "T.pdf");
                // document.Close has already finished the temporary file, which the reader has now
                // opened. The stamped copy goes to a new file without the T suffix: a pdfFileName
                // of X reads XT.pdf and writes X.pdf in the same folder. FileMode.Create replaces
                // any existing file of that name.
                FileStream theFile = new FileStream(pdfPath + pdfFileName + ".pdf", FileMode.Create);
                PdfStamper stamper = new PdfStamper(reader, theFile);
                // iText page numbers start at 1, so the loop runs from 1 through NumberOfPages
                // inclusive.
                for (int i = 1; i <= reader.NumberOfPages; i++)
                {
                    // Reading each page's size with its rotation keeps the text centred on that
                    // page as displayed. For A4 portrait the midpoint is at 297.5, 421 points.
                    iTextSharp.text.Rectangle pageSize = reader.GetPageSizeWithRotation(i);
                    // Under-content is drawn beneath the page's existing content, so the form's
                    // text and boxes stay on top of the watermark.
                    PdfContentByte cb = stamper.GetUnderContent(i);
                    // 60-point Helvetica-Bold as a standard, non-embedded font with code page 1252
                    // encoding; the font is created again for each page.
                    cb.SetFontAndSize(BaseFont.CreateFont("Helvetica-Bold", BaseFont.CP1252, false), 60);
                    PdfGState gState = new PdfGState();
                    // A fill opacity of 0.3 makes the grey text 30% opaque, so the form remains
                    // readable through it.
                    gState.FillOpacity = 0.3f;
                    cb.SetGState(gState);
                    cb.SetColorFill(BaseColor.GRAY);
                    cb.BeginText();
                    // Draws the text centred on the page midpoint and rotated 45 degrees, which
                    // gives a diagonal mark.
                    cb.ShowTextAligned(Element.ALIGN_CENTER, "CLIENT GENERATED", pageSize.Width / 2, pageSize.Height / 2, 45);
                    cb.EndText();
                }
                // The stamped output is written out when the stamper closes, so this has to happen
                // before the file stream is closed.
                stamper.Close();
                theFile.Close();

                // Closing the reader
                reader.Close();

                // The reader has been closed just before this, which releases the temporary file
                // so it can be deleted; only the stamped copy remains.
                System.IO.File.Delete(pdfPath + pdfFileName + "T.pdf");

                // On success the response carries the full path of the stamped file, built the
                // same way as the output stream's path; errorMessage is not set on this path.
                response.documentURL = pdfPath + fileName + ".pdf";

                response.noError = true;
            }
            catch (Exception exp)
            {
                // Any exception from the setting, file access, image loading or layout ends up
                // here. The caller sees noError as false, the exception's message, and an empty
                // documentURL.
                response.noError = false;
                response.errorMessage = exp.Message;
                response.documentURL = "";
            }
            return response;
        }

        public PDFGenerationResponse GenerateTMAPDF(TMAObject[] tm1Objects, string pdfFileName)
        {
            // Builds one PDF that holds a complete form for each TMAObject in the array, one after
            // another in the same document. It then watermarks and finalises that file the same
            // way as the single-form overload, and the response reports the one combined file.
            PDFGenerationResponse response = new PDFGenerationResponse();
            // Creation of the document with A4 size
            Document document = new Document(PageSize.A4);
            try
            {
                // Uses the same folder setting and T-suffix naming; one temporary file and one
                // final file cover all the forms.
                string pdfPath = ConfigurationManager.AppSettings["TMDocuments"];
                string fileName = pdfFileName;

                // Creation of an instance of the PdfWriter
                PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(pdfPath + fileName + "T.pdf", FileMode.Create));

                //Create the fonts and styles
                iTextSharp.text.Font smallChallanSmall = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 6, iTextSharp.text.Font.NORMAL);
                // The fonts are created once, before the loop, and shared by every form in the
                // file.
                iTextSharp.text.Font headerChallanSmall = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 8, iTextSharp.text.Font.BOLD);
                iTextSharp.text.Font normalChallanNormal = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 8, iTextSharp.text.Font.NORMAL);
                iTextSharp.text.Font normalIChallanNormal = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 8, iTextSharp.text.Font.UNDERLINE);
                iTextSharp.text.Font headerChallan = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 11, iTextSharp.text.Font.BOLD);
                iTextSharp.text.Font smallHeaderChallanNormal = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, iTextSharp.text.Font.NORMAL);
                iTextSharp.text.Font headerChallanLargeNormal = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 20, iTextSharp.text.Font.BOLD);
                iTextSharp.text.Font headerChallanLargeBold = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 15, iTextSharp.text.Font.BOLD);
                iTextSharp.text.Font arialHeaderChallanLargeBold = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.TIMES_ROMAN, 15, iTextSharp.text.Font.BOLD);
                iTextSharp.text.Font arialUnderlineHeaderChallanLargeBold = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.TIMES_ROMAN, 15, iTextSharp.text.Font.BOLD);
                arialUnderlineHeaderChallanLargeBold.IsUnderlined();

                // Opening the document
                document.Open();

                // One pass per application. Every table and cell is rebuilt inside the loop, so no
                // layout object is shared between forms. No page break is inserted between passes,
                // so each form starts wherever the previous one ended. With an empty array the
                // loop body never runs, and nothing is added before the document is closed.
                for (int i = 0; i < tm1Objects.Length; i++)
                {
                    //Create the Table For the PDF
                    PdfPTable vtcTable = new PdfPTable(2);
                    // Each form begins with its own header band, built the same way as in the
                    // single-form layout.
                    vtcTable.DefaultCell.Border = Rectangle.NO_BORDER;
                    vtcTable.WidthPercentage = 100;
                    vtcTable.HorizontalAlignment = Element.ALIGN_LEFT;

                    //Create the inner cells
                    //Create the left most cell
                    PdfPCell headerCell = new PdfPCell();
                    headerCell.VerticalAlignment = Element.ALIGN_CENTER;
                    headerCell.AddElement(new Paragraph(("REPUBLIC OF SOUTH AFRICA"), headerChallanSmall));
                    headerCell.AddElement(new Paragraph(("TRADE MARKS ACT, 1993"), headerChallanSmall));
                    headerCell.AddElement(new Paragraph(" "));
                    headerCell.AddElement(new Paragraph(("APPLICATION FOR THE REGISTRATION OF A TRADE MARK"), headerChallanSmall));
                    headerCell.AddElement(new Paragraph(("Section 9, 14, 42,43 and 63-Regulation 11, 56 and 57"), headerChallanSmall));
                    headerCell.AddElement(new Paragraph(" "));
                    headerCell.AddElement(new Paragraph(("APPLICATION FOR THE REGISTRATION OF THE ACCOMPANYING TRADE MARK IS HEREBY MADE BY THE UNDERMENTIONED APPLICANT"), normalChallanNormal));
                    headerCell.AddElement(new Paragraph(("  "), normalChallanNormal));
                    headerCell.Border = Rectangle.NO_BORDER;

                    PdfPCell innerCell2 = new PdfPCell();
                    innerCell2.FixedHeight = 90f;
                    innerCell2.AddElement(new Paragraph(" "));
                    innerCell2.AddElement(new Paragraph((" "), normalChallanNormal));
                    Paragraph cipcCustCode = new Paragraph(("CIPC CUSTOMER CODE"), smallHeaderChallanNormal);
                    cipcCustCode.Alignment = Element.ALIGN_CENTER;
                    innerCell2.AddElement(cipcCustCode);
                    innerCell2.AddElement(new Paragraph(" "));
                    // Every form in the file repeats the same customer code from GlobalVariables;
                    // it does not vary per TMAObject.
                    Paragraph cipcCustCodeValue = new Paragraph((GlobalVariables.userOrgPKID), headerChallan);
                    cipcCustCodeValue.Alignment = Element.ALIGN_CENTER;
                    innerCell2.AddElement(cipcCustCodeValue);
                    innerCell2.AddElement(new Paragraph(" "));
                    innerCell2.AddElement(new Paragraph(" "));

                    Paragraph forDocId = new Paragraph((" "), normalChallanNormal);
                    forDocId.Alignment = Element.ALIGN_CENTER;
                    innerCell2.AddElement(forDocId);

                    innerCell2.VerticalAlignment = Element.ALIGN_CENTER;

                    //Add the inner cells to the Table
                    vtcTable.AddCell(headerCell);
                    vtcTable.AddCell(innerCell2);
                    // This form's header band is added to the document before the rest of this
                    // form's tables are built.
                    document.Add(vtcTable);

                    //Create the relative widths of the left most and right most cells
                    float[] widthsTableVTC = new float[] { 65.0f, 35.0f };
                    vtcTable.SetWidths(widthsTableVTC);

                    // For office use only
                    PdfPTable forOfficeUseOnlyTable = new PdfPTable(1);
                    forOfficeUseOnlyTable.DefaultCell.Border = Rectangle.NO_BORDER;
                    forOfficeUseOnlyTable.WidthPercentage = 45;
                    forOfficeUseOnlyTable.HorizontalAlignment = Element.ALIGN_LEFT;

                    PdfPCell forOfficeUseOnlyHeaderCell = new PdfPCell();
                    Paragraph officeUseOnlyHeaderPara = new Paragraph(("For Office Use Only"), normalChallanNormal);
                    forOfficeUseOnlyHeaderCell.Colspan = 5;
                    officeUseOnlyHeaderPara.Alignment = Element.ALIGN_CENTER;
                    forOfficeUseOnlyHeaderCell.AddElement(officeUseOnlyHeaderPara);

                    //Create data cell
                    PdfPCell forOfficeUseOnlyDataCell = new PdfPCell();
                    forOfficeUseOnlyDataCell.VerticalAlignment = Element.ALIGN_LEFT;

                    forOfficeUseOnlyTable.AddCell(forOfficeUseOnlyHeaderCell);

                    // Each form gets its own office-use box right under its header.
                    document.Add(forOfficeUseOnlyTable);

                    //Create Table2
                    PdfPTable table2 = new PdfPTable(6);
                    // Each form gets the same two-row reference grid of twelve cells.
                    table2.DefaultCell.Border = Rectangle.NO_BORDER;
                    table2.WidthPercentage = 100;
                    table2.HorizontalAlignment = Element.ALIGN_LEFT;

                    //21 Column
                    PdfPCell innerCell3 = new PdfPCell();
                    innerCell3.VerticalAlignment = Element.ALIGN_CENTER;
                    innerCell3.AddElement(new Paragraph("21", normalChallanNormal));

                    //Description Application Number
                    PdfPCell appDescCell = new PdfPCell();
                    appDescCell.AddElement(new Paragraph(("Application Number"), normalChallanNormal));
                    appDescCell.VerticalAlignment = Element.ALIGN_CENTER;

                    //Application Number Value
                    PdfPCell appNumCell = new PdfPCell();
                    appNumCell.VerticalAlignment = Element.ALIGN_RIGHT;
                    // The application number shows "NONE" for every form in the file.
                    appNumCell.AddElement(new Paragraph("NONE", headerChallanLargeBold));

                    PdfPCell innerCell5 = new PdfPCell();
                    innerCell5.Border = Rectangle.NO_BORDER;
                    innerCell5.VerticalAlignment = Element.ALIGN_RIGHT;
                    innerCell5.AddElement(new Paragraph((""), normalChallanNormal));

                    PdfPCell innerCell6 = new PdfPCell();
                    innerCell6.VerticalAlignment = Element.ALIGN_RIGHT;
                    innerCell6.AddElement(new Paragraph(("Agent's Reference"), normalChallanNormal));

                    PdfPCell innerCell7 = new PdfPCell();
                    innerCell7.VerticalAlignment = Element.ALIGN_RIGHT;
                    innerCell7.AddElement(new Paragraph((""), normalChallanNormal));

                    table2.AddCell(innerCell3);
                    table2.AddCell(appDescCell);
                    table2.AddCell(appNumCell);
                    table2.AddCell(innerCell5);
                    table2.AddCell(innerCell6);
                    table2.AddCell(innerCell7);
                    //Create the cell sizes
                    float[] widthsTable2 = new float[] { 5f, 30.0f, 22.4f, 10f, 30.0f, 30.0f };
                    table2.SetWidths(widthsTable2);

                    //22 Column
                    PdfPCell innerCell8 = new PdfPCell();
                    innerCell8.AddElement(new Paragraph("22", normalChallanNormal));

                    PdfPCell innerCell9 = new PdfPCell();
                    innerCell9.AddElement(new Paragraph(("Filing date"), normalChallanNormal));

                    PdfPCell innerCell10 = new PdfPCell();
                    innerCell10.AddElement(new Paragraph(("Not Assigned"), normalChallanNormal));

                    PdfPCell innerCell11 = new PdfPCell();
                    innerCell11.AddElement(new Paragraph((""), normalChallanNormal));
                    innerCell11.Border = Rectangle.NO_BORDER;


                    PdfPCell innerCell12 = new PdfPCell();
                    innerCell12.AddElement(new Paragraph(("GPA Number "), normalChallanNormal));

                    PdfPCell innerCell13 = new PdfPCell();
                    innerCell13.AddElement(new Paragraph((""), normalChallanNormal));

                    table2.AddCell(innerCell8);
                    table2.AddCell(innerCell9);
                    table2.AddCell(innerCell10);
                    table2.AddCell(innerCell11);
                    table2.AddCell(innerCell12);
                    table2.AddCell(innerCell13);

                    // Create the nature table
                    PdfPTable table3 = new PdfPTable(3);
                    table3.DefaultCell.Border = Rectangle.NO_BORDER;
                    table3.WidthPercentage = 100;
                    table3.HorizontalAlignment = Element.ALIGN_LEFT;

                    PdfPCell innerCellA = new PdfPCell();
                    innerCellA.VerticalAlignment = Element.ALIGN_CENTER;
                    innerCellA.AddElement(new Paragraph("NA", normalChallanNormal));

                    PdfPCell innerCellB = new PdfPCell();
                    innerCellB.AddElement(new Paragraph(("Nature(O = Ordinary, CE = Certification, CO = Collective, CU = Honest Concurrent User)"), normalChallanNormal));
                    innerCellB.VerticalAlignment = Element.ALIGN_CENTER;

                    PdfPCell innerCellC = new PdfPCell();
                    innerCellC.AddElement(new Paragraph((""), normalChallanNormal));
                    innerCellC.VerticalAlignment = Element.ALIGN_RIGHT;

                    table3.AddCell(innerCellA);
                    table3.AddCell(innerCellB);
                    table3.AddCell(innerCellC);

                    //Create the cell sizes
                    float[] widthsTable3 = new float[] { 3f, 80f, 3f };
                    table3.SetWidths(widthsTable3);

                    //Create the applicant and address for service heading table
                    PdfPTable table4 = new PdfPTable(4);
                    table4.DefaultCell.Border = Rectangle.NO_BORDER;
                    table4.WidthPercentage = 100;
                    table4.HorizontalAlignment = Element.ALIGN_LEFT;

                    PdfPCell innerCell74A = new PdfPCell();
                    innerCell74A.VerticalAlignment = Element.ALIGN_CENTER;
                    innerCell74A.AddElement(new Paragraph(("73"), normalChallanNormal));

                    PdfPCell innerCell74B = new PdfPCell();
                    innerCell74B.AddElement(new Paragraph(("Applicant"), normalChallanNormal));
                    innerCell74B.VerticalAlignment = Element.ALIGN_CENTER;

                    PdfPCell innerCellD = new PdfPCell();
                    innerCellD.AddElement(new Paragraph(("74"), normalChallanNormal));
                    innerCellD.VerticalAlignment = Element.ALIGN_RIGHT;

                    PdfPCell innerCellE = new PdfPCell();
                    innerCellE.AddElement(new Paragraph(("Address For Service"), normalChallanNormal));
                    innerCellE.VerticalAlignment = Element.ALIGN_RIGHT;

                    table4.AddCell(innerCell74A);
                    table4.AddCell(innerCell74B);
                    table4.AddCell(innerCellD);
                    table4.AddCell(innerCellE);

                    //Create the cell sizes
                    float[] widthsTable74 = new float[] { 4f, 50f, 4f, 50f };
                    table4.SetWidths(widthsTable74);

                    // Create the applicant and address for service table
                    PdfPTable table5 = new PdfPTable(2);
                    table5.DefaultCell.Border = Rectangle.NO_BORDER;
                    table5.WidthPercentage = 100;
                    table5.HorizontalAlignment = Element.ALIGN_LEFT;

                    PdfPCell innerCellD1 = new PdfPCell();
                    innerCellD1.VerticalAlignment = Element.ALIGN_CENTER;

                    // The choice between 8-point and 6-point is made per form from that form's own
                    // applicant count. The inner loops use j because i is the form index.
                    if (tm1Objects[i].applicant.Length <= 2)
                    {
                        for (int j = 0; j < tm1Objects[i].applicant.Length; j++)
                        {
                            // Each applicant is formatted by AddressToString and followed by a
                            // spacer paragraph, as in the single-form layout.
                            innerCellD1.AddElement(new Phrase(AddressToString(tm1Objects[i].applicant[j]), normalChallanNormal));
                            innerCellD1.AddElement(new Paragraph(" ", normalChallanNormal));
                        }
                    }
                    else
                    {
                        for (int j = 0; j < tm1Objects[i].applicant.Length; j++)
                        {
                            innerCellD1.AddElement(new Phrase(AddressToString(tm1Objects[i].applicant[j]), smallChallanSmall));
                            innerCellD1.AddElement(new Paragraph(" ", smallChallanSmall));
                        }
                    }

                    PdfPCell innerCellE1 = new PdfPCell();
                    innerCellE1.FixedHeight = 90f;

                    // Each form's own address for service fills the fixed 90-point cell.
                    innerCellE1.AddElement(new Phrase(AddressToString(tm1Objects[i].addressForService), normalChallanNormal));
                    innerCellE1.VerticalAlignment = Element.ALIGN_CENTER;

                    table5.AddCell(innerCellD1);
                    table5.AddCell(innerCellE1);

                    //Create the cell sizes
                    float[] widthsTable75 = new float[] { 50f, 50 };
                    table5.SetWidths(widthsTable75);

                    //Create the specification of goods and classification heading table
                    PdfPTable table9 = new PdfPTable(5);
                    table9.DefaultCell.Border = Rectangle.NO_BORDER;
                    table9.WidthPercentage = 100;
                    table9.HorizontalAlignment = Element.ALIGN_LEFT;

                    PdfPCell innerCell67 = new PdfPCell();
                    innerCell67.VerticalAlignment = Element.ALIGN_CENTER;
                    innerCell67.AddElement(new Paragraph(("57"), normalChallanNormal));

                    PdfPCell innerCell68 = new PdfPCell();
                    innerCell68.AddElement(new Paragraph(("Specification of Goods/Services"), normalChallanNormal));
                    innerCell68.VerticalAlignment = Element.ALIGN_CENTER;

                    // Reassigning these variables leaves this form's table4 untouched, because its
                    // cells are already inside that table.
                    innerCell74B = new PdfPCell();
                    innerCell74B.AddElement(new Paragraph(("51"), normalChallanNormal));
                    innerCell74B.VerticalAlignment = Element.ALIGN_CENTER;

                    innerCellD = new PdfPCell();
                    innerCellD.AddElement(new Paragraph(("International Classification"), normalChallanNormal));
                    innerCellD.VerticalAlignment = Element.ALIGN_CENTER;

                    innerCellE = new PdfPCell();
                    innerCellE.AddElement(new Paragraph((tm1Objects[i].internationalClassificationNumber), normalChallanNormal));
                    innerCellE.VerticalAlignment = Element.ALIGN_CENTER;

                    table9.AddCell(innerCell67);
                    table9.AddCell(innerCell68);
                    table9.AddCell(innerCell74B);
                    table9.AddCell(innerCellD);
                    table9.AddCell(innerCellE);

                    //Create the cell sizes
                    float[] widthsTable9 = new float[] { 5f, 40f, 5f, 45f, 5f };
                    table9.SetWidths(widthsTable9);

                    //Create the specification and goods belonging to table
                    PdfPTable table6 = new PdfPTable(1);
                    table6.DefaultCell.Border = Rectangle.NO_BORDER;
                    table6.WidthPercentage = 100;
                    table6.HorizontalAlignment = Element.ALIGN_LEFT;

                    PdfPCell innerCell71 = new PdfPCell();
                    innerCell71.VerticalAlignment = Element.ALIGN_CENTER;
                    // The 1000-character threshold is tested per form, so one long specification
                    // shrinks only its own form's text.
                    if (tm1Objects[i].goodsAndServices.Length < 1000)
                    {
                        innerCell71.AddElement(new Paragraph(tm1Objects[i].goodsAndServices, normalChallanNormal));
                    }
                    else
                    {
                        innerCell71.AddElement(new Paragraph(tm1Objects[i].goodsAndServices, smallChallanSmall));
                    }

                    table6.AddCell(innerCell71);

                    //Create the endorsements heading table
                    PdfPTable table10 = new PdfPTable(2);
                    table10.DefaultCell.Border = Rectangle.NO_BORDER;
                    table10.WidthPercentage = 100;
                    table10.HorizontalAlignment = Element.ALIGN_LEFT;

                    PdfPCell innerCell69 = new PdfPCell();
                    innerCell69.VerticalAlignment = Element.ALIGN_CENTER;
                    innerCell69.AddElement(new Paragraph(("58"), normalChallanNormal));

                    PdfPCell innerCell70 = new PdfPCell();
                    innerCell70.VerticalAlignment = Element.ALIGN_CENTER;
                    innerCell70.AddElement(new Paragraph((" Endorsements"), normalChallanNormal));

                    table10.AddCell(innerCell69);
                    table10.AddCell(innerCell70);

                    //Create the cell sizes
                    float[] widthsTable10 = new float[] { 5f, 95f };
                    table10.SetWidths(widthsTable10);

                    //Create the endorsements table
                    PdfPTable table11 = new PdfPTable(1);
                    table11.DefaultCell.Border = 30;
                    table11.WidthPercentage = 100;
                    table11.HorizontalAlignment = Element.ALIGN_LEFT;

                    PdfPCell innerCell72 = new PdfPCell();
                    innerCell72.VerticalAlignment = Element.ALIGN_CENTER;
                    // An empty endorsement on this form becomes a single-space line; any other
                    // value is printed as given.
                    if (tm1Objects[i].endorsement != "")
                    {
                        innerCell72.AddElement(new Paragraph(tm1Objects[i].endorsement, normalChallanNormal));
                    }
                    else
                    {
                        innerCell72.AddElement(new Paragraph(" ", normalChallanNormal));
                    }

                    table11.AddCell(innerCell72);

                    // Create the convention priority table
                    PdfPTable table12 = new PdfPTable(7);
                    table12.DefaultCell.Border = Rectangle.NO_BORDER;
                    table12.WidthPercentage = 100;
                    table12.HorizontalAlignment = Element.ALIGN_LEFT;

                    PdfPCell innerCell75 = new PdfPCell();
                    innerCell75.VerticalAlignment = Element.ALIGN_CENTER;
                    innerCell75.AddElement(new Paragraph((" Convention Priority claimed"), normalChallanNormal));

                    PdfPCell innerCell76 = new PdfPCell();
                    innerCell76.AddElement(new Paragraph(("31 "), normalChallanNormal));
                    innerCell76.VerticalAlignment = Element.ALIGN_CENTER;

                    PdfPCell innerCell77 = new PdfPCell();
                    innerCell77.AddElement(new Paragraph((" Number"), normalChallanNormal));

                    PdfPCell innerCell78 = new PdfPCell();
                    // As in the single-form layout, the 15-point fixed height lands on
                    // innerCell75, the caption cell.
                    innerCell75.FixedHeight = 15f;
                    innerCell78.AddElement(new Paragraph(("32 "), normalChallanNormal));
                    innerCell78.VerticalAlignment = Element.ALIGN_CENTER;

                    PdfPCell innerCell79 = new PdfPCell();
                    innerCell79.VerticalAlignment = Element.ALIGN_RIGHT;
                    innerCell79.AddElement(new Paragraph(("Date "), normalChallanNormal));

                    PdfPCell innerCell80 = new PdfPCell();
                    innerCell80.AddElement(new Paragraph(("33 "), normalChallanNormal));
                    innerCell80.VerticalAlignment = Element.ALIGN_CENTER;

                    PdfPCell innerCell81 = new PdfPCell();
                    innerCell81.VerticalAlignment = Element.ALIGN_RIGHT;
                    innerCell81.AddElement(new Paragraph((" Country"), normalChallanNormal));

                    table12.AddCell(innerCell75);
                    table12.AddCell(innerCell76);
                    table12.AddCell(innerCell77);
                    table12.AddCell(innerCell78);
                    table12.AddCell(innerCell79);
                    table12.AddCell(innerCell80);
                    table12.AddCell(innerCell81);

                    //Create the cell sizes
                    float[] widthsTable12 = new float[] { 30f, 5f, 25f, 5f, 25f, 5f, 25f };
                    table12.SetWidths(widthsTable12);

                    // Create the convention priority table second row

                    PdfPTable table13 = new PdfPTable(3);
                    table13.DefaultCell.Border = Rectangle.NO_BORDER;
                    table13.WidthPercentage = 75;
                    // The right-aligned 75% width again lines up the three value columns under the
                    // six right-hand columns of table12.
                    table13.HorizontalAlignment = Element.ALIGN_RIGHT;

                    PdfPCell innerCell82 = new PdfPCell();
                    innerCell82.VerticalAlignment = Element.ALIGN_RIGHT;
                    // priority is indexed with j while i stays the form index throughout these
                    // nested loops. Each of the three cells walks the array in the same order, so
                    // their lines pair up per claim.
                    if (tm1Objects[i].priority != null)
                    {
                        if (tm1Objects[i].priority.Length != 0)
                        {
                            for (int j = 0; j < tm1Objects[i].priority.Length; j++)
                            {
                                innerCell82.AddElement(new Paragraph(tm1Objects[i].priority[j].priorityNo, normalChallanNormal));
                            }
                        }
                        else
                        {
                            innerCell82.AddElement(new Paragraph(" ", normalChallanNormal));
                        }
                    }
                    else
                    {
                        innerCell82.AddElement(new Paragraph(" ", normalChallanNormal));
                    }


                    PdfPCell innerCell83 = new PdfPCell();
                    if (tm1Objects[i].priority != null)
                    {
                        if (tm1Objects[i].priority.Length != 0)
                        {
                            for (int j = 0; j < tm1Objects[i].priority.Length; j++)
                            {
                                // Priority dates are printed as stored, one line per claim.
                                innerCell83.AddElement(new Paragraph(tm1Objects[i].priority[j].priorityDate, normalChallanNormal));
                            }
                        }
                        else
                        {
                            innerCell83.AddElement(new Paragraph(" ", normalChallanNormal));
                        }
                    }
                    else
                    {
                        innerCell83.AddElement(new Paragraph(" ", normalChallanNormal));
                    }
                    innerCell83.VerticalAlignment = Element.ALIGN_RIGHT;

                    PdfPCell innerCell84 = new PdfPCell();
                    innerCell84.VerticalAlignment = Element.ALIGN_RIGHT;
                    if (tm1Objects[i].priority != null)
                    {
                        if (tm1Objects[i].priority.Length != 0)
                        {
                            for (int j = 0; j < tm1Objects[i].priority.Length; j++)
                            {
                                innerCell84.AddElement(new Paragraph(tm1Objects[i].priority[j].priorityCountry, normalChallanNormal));
                            }
                        }
                        else
                        {
                            innerCell84.AddElement(new Paragraph(" ", normalChallanNormal));
                        }
                    }
                    else
                    {
                        innerCell84.AddElement(new Paragraph(" ", normalChallanNormal));
                    }

                    table13.AddCell(innerCell82);
                    table13.AddCell(innerCell83);
                    table13.AddCell(innerCell84);

                    //Create the Association table
                    PdfPTable table14 = new PdfPTable(2);
                    table14.DefaultCell.Border = Rectangle.NO_BORDER;
                    table14.WidthPercentage = 50;
                    table14.HorizontalAlignment = Element.ALIGN_RIGHT;

                    PdfPCell innerCell85 = new PdfPCell();
                    innerCell85.VerticalAlignment = Element.ALIGN_RIGHT;
                    innerCell85.AddElement(new Paragraph(("AS "), normalChallanNormal));

                    PdfPCell innerCell86 = new PdfPCell();
                    // This form's associations are joined by FormatAssociation, or a blank is
                    // shown when the array is null.
                    if (tm1Objects[i].association != null)
                    {
                        innerCell86.AddElement(new Paragraph(FormatAssociation(tm1Objects[i].association), normalChallanNormal));
                    }
                    else
                    {
                        innerCell86.AddElement(new Paragraph(" ", normalChallanNormal));
                    }
                    innerCell86.VerticalAlignment = Element.ALIGN_RIGHT;

                    table14.AddCell(innerCell85);
                    table14.AddCell(innerCell86);

                    //Create the Trade Mark Description Table
                    PdfPTable table7 = new PdfPTable(2);
                    table7.DefaultCell.Border = Rectangle.NO_BORDER;
                    table7.WidthPercentage = 100;
                    table7.HorizontalAlignment = Element.ALIGN_LEFT;

                    PdfPCell innerCell73 = new PdfPCell();
                    innerCell73.VerticalAlignment = Element.ALIGN_MIDDLE;
                    // Each form chooses between an image, the MISSING PICTURE notice and its word
                    // mark on its own flags and data.
                    if (tm1Objects[i].displayDevice)
                    {
                        if (tm1Objects[i].drawing != null)
                        {
                            if (tm1Objects[i].drawing.imageURL != "")
                            {
                                PdfPTable table77 = new PdfPTable(1);
                                table77.DefaultCell.Border = Rectangle.NO_BORDER;
                                table77.HorizontalAlignment = Element.ALIGN_CENTER;

                                // An image that cannot be loaded for any one form fails the whole
                                // combined file through the catch.
                                iTextSharp.text.Image imagePDF = iTextSharp.text.Image.GetInstance(tm1Objects[i].drawing.imageURL);
                                imagePDF.Border = Rectangle.NO_BORDER;
                                int width = tm1Objects[i].drawing.imageWidth;
                                int height = tm1Objects[i].drawing.imageHeight;
                                float scaleWidth = 0;
                                float scaleHeight = 0;

                                // The same 160-point fit. A 300×300 drawing, for example, takes
                                // the equal-sides branch and becomes 160×160.
                                if (width > 0 && height > 0)
                                {
                                    if (width > height)
                                    {
                                        scaleWidth = 160;
                                        scaleHeight = (160f * height) / width;
                                    }
                                    else if (width < height)
                                    {
                                        scaleHeight = 160;
                                        scaleWidth = (160f * width) / height;
                                    }
                                    else
                                    {
                                        scaleHeight = 160;
                                        scaleWidth = 160;
                                    }
                                }
                                imagePDF.ScaleAbsolute(scaleWidth, scaleHeight);

                                PdfPCell table7a = new PdfPCell(imagePDF);
                                table7a.Border = Rectangle.NO_BORDER;
                                table77.AddCell(table7a);

                                innerCell73.AddElement(table77);
                            }
                            else
                            {
                                Paragraph missingPictureParagraph = new Paragraph(("MISSING PICTURE"), headerChallanLargeNormal);
                                missingPictureParagraph.Alignment = Element.ALIGN_CENTER;
                                innerCell73.AddElement(missingPictureParagraph);
                            }
                        }
                        else
                        {
                            // Fresh fixed-height cell for a form whose drawing is null, padded
                            // with blank lines around the notice.
                            innerCell73 = new PdfPCell();
                            innerCell73.VerticalAlignment = Element.ALIGN_MIDDLE;
                            innerCell73.HorizontalAlignment = Element.ALIGN_CENTER;
                            innerCell73.FixedHeight = 110f;
                            innerCell73.AddElement(new Paragraph(" "));
                            innerCell73.AddElement(new Paragraph(" "));
                            innerCell73.AddElement(new Paragraph(("MISSING PICTURE"), headerChallanLargeNormal));
                            innerCell73.AddElement(new Paragraph(" "));
                            innerCell73.AddElement(new Paragraph(" "));
                        }
                    }
                    else
                    {
                        innerCell73 = new PdfPCell();
                        innerCell73.VerticalAlignment = Element.ALIGN_MIDDLE;
                        innerCell73.HorizontalAlignment = Element.ALIGN_CENTER;
                        innerCell73.FixedHeight = 110f;
                        // The 50-character threshold and the capitalisation apply per form.
                        if (tm1Objects[i].denomination.Length < 50)
                        {
                            Paragraph chargeTaskReferenceGT = new Paragraph((tm1Objects[i].denomination.ToUpper()), headerChallanLargeNormal);
                            chargeTaskReferenceGT.Alignment = Element.ALIGN_CENTER;
                            innerCell73.AddElement(chargeTaskReferenceGT);
                        }
                        else
                        {
                            Paragraph chargeTaskReferenceGT = new Paragraph((tm1Objects[i].denomination.ToUpper()), headerChallanLargeBold);
                            chargeTaskReferenceGT.Alignment = Element.ALIGN_CENTER;
                            innerCell73.AddElement(chargeTaskReferenceGT);
                        }
                    }

                    PdfPCell innerCell88 = new PdfPCell();
                    // Each form gets its own 120-point borderless declaration with a signature
                    // line.
                    innerCell88.FixedHeight = 120f;
                    innerCell88.AddElement(new Paragraph(("The Applicant claims to be the proprietor of the accompanying"), normalChallanNormal));
                    innerCell88.AddElement(new Paragraph(("trade mark which is proposed to be or is being used in respect"), normalChallanNormal));
                    innerCell88.AddElement(new Paragraph(("of the aforementioned specification of goods/services"), normalChallanNormal));
                    innerCell88.AddElement(new Paragraph(" "));
                    innerCell88.AddElement(new Paragraph(("Date this day of: "), normalChallanNormal));
                    innerCell88.AddElement(new Paragraph(("  "), normalChallanNormal));
                    innerCell88.AddElement(new Paragraph(("                                                     ."), normalIChallanNormal));
                    innerCell88.AddElement(new Paragraph((" Signature of authorized agent"), normalChallanNormal));
                    innerCell88.VerticalAlignment = Element.ALIGN_CENTER;
                    innerCell88.Border = Rectangle.NO_BORDER;

                    //Add the cells to table7
                    table7.AddCell(innerCell73);
                    table7.AddCell(innerCell88);

                    //Create the relative cell sizes
                    float[] widthsTable7 = new float[] { 50f, 50 };
                    table7.SetWidths(widthsTable7);

                    PdfPTable table8 = new PdfPTable(2);
                    table8.DefaultCell.Border = Rectangle.NO_BORDER;
                    table8.WidthPercentage = 50;
                    table8.HorizontalAlignment = Element.ALIGN_LEFT;

                    PdfPCell innerCell8650 = new PdfPCell();
                    innerCell8650.AddElement(new Paragraph(("54"), normalChallanNormal));
                    innerCell8650.VerticalAlignment = Element.ALIGN_RIGHT;

                    PdfPCell innerCell866 = new PdfPCell();
                    innerCell866.VerticalAlignment = Element.ALIGN_RIGHT;
                    innerCell866.AddElement(new Paragraph(("Representation of Trade mark"), normalChallanNormal));

                    table8.AddCell(innerCell8650);
                    table8.AddCell(innerCell866);

                    //Create the cell sizes
                    float[] widthsTable8 = new float[] { 5f, 45f };
                    table8.SetWidths(widthsTable8);
                    //Add the tables into the document itself
                    document.Add(table2);
                    // Same section order per form, with this form's caption placed before its
                    // representation block.
                    document.Add(new Paragraph(" "));
                    document.Add(table3);
                    document.Add(new Paragraph(" "));
                    document.Add(table4);
                    document.Add(table5);
                    document.Add(table9);
                    document.Add(table6);
                    document.Add(table10);
                    document.Add(table11);
                    document.Add(new Paragraph(" "));
                    document.Add(table12);
                    document.Add(table13);
                    document.Add(table14);
                    document.Add(new Paragraph(" "));
                    document.Add(table8);
                    document.Add(table7);
                }

                // Closing the document
                document.Close();

                //Stamp the watermark on every page of the final pdf
                PdfReader reader = new PdfReader(pdfPath + pdfFileName + "T.pdf");
                // Watermarking happens once, after the loop, over every page of the combined file,
                // so pages from all the forms carry the same diagonal text.
                FileStream theFile = new FileStream(pdfPath + pdfFileName + ".pdf", FileMode.Create);
                PdfStamper stamper = new PdfStamper(reader, theFile);
                for (int i = 1; i <= reader.NumberOfPages; i++)
                {
                    iTextSharp.text.Rectangle pageSize = reader.GetPageSizeWithRotation(i);
                    PdfContentByte cb = stamper.GetUnderContent(i);
                    // The font is recreated on every page, as in the single-form overload.
                    cb.SetFontAndSize(BaseFont.CreateFont("Helvetica-Bold", BaseFont.CP1252, false), 60);
                    PdfGState gState = new PdfGState();
                    gState.FillOpacity = 0.3f;
                    cb.SetGState(gState);
                    cb.SetColorFill(BaseColor.GRAY);
                    cb.BeginText();
                    cb.ShowTextAligned(Element.ALIGN_CENTER, "CLIENT GENERATED", pageSize.Width / 2, pageSize.Height / 2, 45);
                    cb.EndText();
                }
                // Closing the stamper writes the combined stamped file before its stream is
                // closed.
                stamper.Close();
                theFile.Close();

                // Closing the reader
                reader.Close();

                // Removes the temporary combined file after the reader has released it.
                System.IO.File.Delete(pdfPath + pdfFileName + "T.pdf");

                // documentURL points to the single combined file, not to one file per form.
                response.documentURL = pdfPath + fileName + ".pdf";

                response.noError = true;
            }
            catch (Exception exp)
            {
                // One failure in any form's data or image fails the whole batch; no partial path
                // is returned.
                response.noError = false;
                response.errorMessage = exp.Message;
                response.documentURL = "";
            }
            return response;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Formats one applicant or address-for-service record as multi-line text, one field per
        /// line, in the order name, address, town, country code, zip code, then labelled phone, fax
        /// and email lines. Both public overloads put the result into a Phrase. A null record gives
        /// an empty string.
        /// </summary>
        private string AddressToString(ApplicantObject p_addressForService)
        {
            string returnResult = "";

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            if (p_addressForService != null)
            {
                // Name, address and country code are always written, even when empty.
                // StringBuilder.AppendLine with a null string writes only the line terminator,
                // leaving a blank line.
                sb.AppendLine(p_addressForService.name);
                sb.AppendLine(p_addressForService.address);

                // Optional fields are skipped only when they equal "" exactly. A null value passes
                // the check, so a null town or zip code adds a blank line.
                if (p_addressForService.town != "") sb.AppendLine(p_addressForService.town);

                sb.AppendLine(p_addressForService.countryCode);
                // The zip code follows the country code rather than the town.
                if (p_addressForService.zipCode != "") sb.AppendLine(p_addressForService.zipCode);
                // The label is joined directly to the value with no space after the colon, so a
                // phone value p prints as "Phone :p". A null phone, fax or email leaves just the
                // bare label.
                if (p_addressForService.phone != "") sb.AppendLine("Phone :" + p_addressForService.phone);
                if (p_addressForService.fax != "") sb.AppendLine("Fax :" + p_addressForService.fax);
                if (p_addressForService.email != "") sb.AppendLine("Email :" + p_addressForService.email);
            }

            // Every line, including the last, ends with a line terminator, because each field was
            // written with AppendLine.
            returnResult += sb.ToString();

            return returnResult;
        }

        /// <summary>
        /// Reformats a date string as two-digit day, slash, two-digit month, slash, year. A value
        /// parsed as day 5 of month 9 becomes "05/09/" followed by the year.
        /// </summary>
        private string CustomizeDate(string unformattedDate)
        {
            string returnResult = "";
            try
            {
                // The string is parsed three times, once per component. Parsing follows the
                // current culture, so an input whose day and month are both 12 or under can be
                // read either way round depending on the machine's settings. D2 pads single
                // digits, so 5 becomes "05".
                returnResult = (DateTime.Parse(unformattedDate).Day).ToString("D2") + "/" + (DateTime.Parse(unformattedDate).Month).ToString("D2") + "/" + DateTime.Parse(unformattedDate).Year.ToString();
            }
            catch (Exception exp)
            {
                // Any input DateTime.Parse rejects, including null, falls back to an empty string.
                returnResult = "";
            }
            return returnResult;
        }

        /// <summary>
        /// Joins the association values of an array into one semicolon-separated string, so the
        /// values A, B and C give "A;B;C".
        /// </summary>
        private string FormatAssociation(AssociationsObject[] assocList)
        {
            string returnResult = "";

            if (assocList != null)
            {
                if (assocList.Length != 0)
                {
                    for (int i = 0; i < assocList.Length; i++)
                    {
                        // Each value is prefixed with ";", which leaves a leading separator that
                        // CleanUpValues strips. A null association value contributes only the
                        // separator.
                        returnResult += ";" + assocList[i].association;
                    }
                }
            }

            // A null or empty array leaves returnResult empty, and CleanUpValues also returns ""
            // for that.
            return CleanUpValues(returnResult);
        }

        /// <summary>
        /// Drops the first character of a non-empty string and returns "" for null or empty input.
        /// Callers rely on that first character being the separator they prepended, so ";A;B"
        /// becomes "A;B".
        /// </summary>
        private string CleanUpValues(string unCleanValue)
        {
            string returnResult = "";
            if (!string.IsNullOrEmpty(unCleanValue))
            {
                // Remove(0, 1) deletes whatever character comes first; a string that does not
                // start with a separator loses its first real character.
                returnResult = unCleanValue.Remove(0, 1);
            }
            return returnResult;
        }

        /// <summary>
        /// Formats a date string as a two-digit day, the English month name and the year, separated
        /// by spaces. Day 5 of month 9 gives "05 September " followed by the year.
        /// </summary>
        private string CustomizeToFullDate(string unformattedDate)
        {
            string returnResult = "";
            try
            {
                // Parsing repeats three times and follows the current culture, but the month name
                // always comes from GetFullMonth's fixed English table.
                returnResult = (DateTime.Parse(unformattedDate).Day).ToString("D2") + " " + GetFullMonth(DateTime.Parse(unformattedDate).Month) + " " + DateTime.Parse(unformattedDate).Year.ToString();
            }
            catch (Exception exp)
            {
                returnResult = "";
            }
            return returnResult;
        }

        /// <summary>
        /// Maps 1 to 12 onto English month names; any other value, such as 0 or 13, returns an
        /// empty string.
        /// </summary>
        private string GetFullMonth(int p_month)
        {
            string returnResult = "";

            switch (p_month)
            {
                case 1: returnResult = "January"; break;
                case 2: returnResult = "February"; break;
                case 3: returnResult = "March"; break;
                case 4: returnResult = "April"; break;
                case 5: returnResult = "May"; break;
                case 6: returnResult = "June"; break;
                case 7: returnResult = "July"; break;
                case 8: returnResult = "August"; break;
                case 9: returnResult = "September"; break;
                case 10: returnResult = "October"; break;
                case 11: returnResult = "November"; break;
                case 12: returnResult = "December"; break;
            }

            return returnResult;
        }

        /// <summary>
        /// Formats a number with exactly two decimal places, rounding as needed, so 3.14159 gives
        /// "3.14" and 2 gives "2.00". The decimal separator follows the current culture, so some
        /// locales print "3,14".
        /// </summary>
        private string DecimalFormat(double myNumber)
        {
            string returnResult = "";
            try
            {
                // The custom format "0.00" always shows at least one integer digit, so 0.5 prints
                // as "0.50".
                returnResult = String.Format("{0:0.00}", myNumber);
            }
            catch (Exception exp)
            {
                // Falls back to "0.00" if formatting throws.
                returnResult = "0.00";
            }

            return returnResult;
        }

        #endregion Private Methods
    }
}
