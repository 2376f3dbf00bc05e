/*
 * Builds a filled-in trade mark application form as an A4 PDF from a P8PObject and reports the
 * outcome through a PDFGenerationResponse instead of throwing. GenerateD8PPDF works in two passes.
 * First it lays out a stack of iTextSharp tables into a temporary file whose name ends in "T.pdf".
 * Then it reopens that file, stamps a translucent diagonal "CLIENT GENERATED" mark beneath every
 * page into the final ".pdf" file, and deletes the temporary one. Applicant and service addresses
 * become multi-line text through AddressToString, while the other private helpers format dates,
 * month names, semicolon-joined lists and two-decimal numbers, returning an empty or fallback
 * string when a parse fails.
 */
namespace TorteVik.Classes
{
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data.SqlClient;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Holds no fields, so GenerateD8PPDF works only from its arguments, the TMDocuments app
    /// setting and GlobalVariables.userOrgPKID.
    /// </summary>
    public class CreateD8PPDF
    {
        /// <summary>
        /// Returns noError true with documentURL set to the full path of the stamped file on
        /// success. Any exception inside the try, including one from a null applicant array, is
        /// caught and turned into noError false with the exception message and an empty
        /// documentURL. pdfFileName is a bare name without extension; "T.pdf" and ".pdf" are
        /// appended to it.
        /// </summary>
        public PDFGenerationResponse GenerateD8PPDF(P8PObject tm1Object, string pdfFileName)
        {
            PDFGenerationResponse response = new PDFGenerationResponse();
            // Created before the try, so the Document object exists even when the catch runs.
            Document document = new Document(PageSize.A4);
            try
            {
                // Folder and file name are joined by plain concatenation with no separator added,
                // so the setting must end with a directory separator. For example, a setting of
                // "docs/" and a name of "A1" give "docs/A1T.pdf" as the temporary file and
                // "docs/A1.pdf" as the result. A missing setting returns null, which concatenates
                // as empty and leaves a path relative to the working directory.
                string m_fullPath = ConfigurationManager.AppSettings["TMDocuments"];
                string m_pdfFileName = pdfFileName;
                // The writer must be attached before document.Open so that everything added later
                // goes to this stream. By default the writer also closes the stream when the
                // document is closed.
                PdfWriter.GetInstance(document, new FileStream(m_fullPath + m_pdfFileName + "T.pdf", FileMode.Create));
                // The 6-point font is used only when there are more than two applicants; nearly
                // every label uses the 8-point body fonts.
                Font font = new Font(Font.FontFamily.HELVETICA, 6f, Font.NORMAL);
                Font fontNormal = new Font(Font.FontFamily.HELVETICA, 8f, Font.NORMAL);
                Font fontBold = new Font(Font.FontFamily.HELVETICA, 8f, Font.BOLD);
                Font fontUnderline = new Font(Font.FontFamily.HELVETICA, 8f, Font.UNDERLINE);
                Font fontSmallBold = new Font(Font.FontFamily.HELVETICA, 11f, Font.BOLD);
                Font fontSmallNormal = new Font(Font.FontFamily.HELVETICA, 10f, Font.NORMAL);
                Font title = new Font(Font.FontFamily.HELVETICA, 20f, Font.BOLD);
                Font body = new Font(Font.FontFamily.HELVETICA, 15f, Font.BOLD);
                Font wIngdings2 = new Font(Font.FontFamily.TIMES_ROMAN, 15f, Font.BOLD);
                Font wIngdingsTicked = new Font(Font.FontFamily.TIMES_ROMAN, 15f, Font.BOLD);
                wIngdingsTicked.IsUnderlined();
                // Open must come after GetInstance and before the first Add, because iTextSharp
                // rejects content added to a document that is not open.
                document.Open();
                // Header row with a left cell carrying the form's legal titles and a right box
                // carrying the customer code. DefaultCell settings affect only cells the table
                // creates itself. Each PdfPCell passed to AddCell keeps its own border, which is a
                // full box unless Border is set to 0, as it is for this cell.
                PdfPTable table = new PdfPTable(2);
                table.DefaultCell.Border = 0;
                table.WidthPercentage = 100;
                table.HorizontalAlignment = 0;
                PdfPCell cell = new PdfPCell();
                cell.VerticalAlignment = 1;
                cell.AddElement(new Paragraph("REPUBLIC OF SOUTH AFRICA", fontBold));
                cell.AddElement(new Paragraph("TRADE MARKS ACT, 1993", fontBold));
                cell.AddElement(new Paragraph(" "));
                cell.AddElement(new Paragraph("APPLICATION FOR THE REGISTRATION OF A TRADE MARK", fontBold));
                cell.AddElement(new Paragraph("Section 9, 14, 42,43 and 63-Regulation 11, 56 and 57", fontBold));
                cell.AddElement(new Paragraph(" "));
                cell.AddElement(new Paragraph("APPLICATION FOR THE REGISTRATION OF THE ACCOMPANYING TRADE MARK IS HEREBY MADE BY THE UNDERMENTIONED APPLICANT", fontNormal));
                cell.AddElement(new Paragraph("  ", fontNormal));
                cell.Border = 0;
                PdfPCell cell2 = new PdfPCell();
                // The code box is fixed at 90 points high, whatever the height of the title cell
                // beside it.
                cell2.FixedHeight = 90f;
                cell2.AddElement(new Paragraph(" "));
                cell2.AddElement(new Paragraph(" ", fontNormal));
                Paragraph elementToAdd = new Paragraph("CIPC CUSTOMER CODE", fontSmallNormal);
                // Paragraph alignment 1 centres the caption horizontally inside the box.
                elementToAdd.Alignment = 1;
                cell2.AddElement(elementToAdd);
                cell2.AddElement(new Paragraph(" "));
                // The customer code comes from shared application state rather than from
                // tm1Object, so it must already be set when this method runs.
                Paragraph paragraph3 = new Paragraph(GlobalVariables.userOrgPKID, fontSmallBold);
                paragraph3.Alignment = 1;
                cell2.AddElement(paragraph3);
                cell2.AddElement(new Paragraph(" "));
                cell2.AddElement(new Paragraph(" "));
                Paragraph paragraph4 = new Paragraph(" ", fontNormal);
                paragraph4.Alignment = 1;
                cell2.AddElement(paragraph4);
                cell2.VerticalAlignment = 1;
                table.AddCell(cell);
                table.AddCell(cell2);
                document.Add(table);
                float[] widths = new float[] { 65f, 35f };
                table.SetWidths(widths);
                // A left-aligned box at 45 percent of the page width that carries only the centred
                // "For Office Use Only" caption above the number rows.
                PdfPTable table2 = new PdfPTable(1);
                table2.DefaultCell.Border = 0;
                table2.WidthPercentage = 45f;
                table2.HorizontalAlignment = 0;
                PdfPCell cell3 = new PdfPCell();
                Paragraph paragraph5 = new Paragraph("For Office Use Only", fontNormal);
                cell3.Colspan = 5;
                paragraph5.Alignment = 1;
                cell3.AddElement(paragraph5);
                PdfPCell cell4 = new PdfPCell();
                cell4.VerticalAlignment = 0;
                table2.AddCell(cell3);
                document.Add(table2);
                // Six columns and twelve cells make two rows: field code, label, value, a
                // borderless spacer, a second label and a blank value box. The values "NONE" for
                // the application number and "Not Assigned" for the filing date are fixed text,
                // not data from tm1Object.
                PdfPTable table3 = new PdfPTable(6);
                table3.DefaultCell.Border = 0;
                table3.WidthPercentage = 100;
                table3.HorizontalAlignment = 0;
                PdfPCell cell5 = new PdfPCell();
                cell5.VerticalAlignment = 1;
                cell5.AddElement(new Paragraph("21", fontNormal));
                PdfPCell cell6 = new PdfPCell();
                cell6.AddElement(new Paragraph("Application Number", fontNormal));
                cell6.VerticalAlignment = 1;
                PdfPCell cell7 = new PdfPCell();
                cell7.VerticalAlignment = 2;
                cell7.AddElement(new Paragraph("NONE", body));
                PdfPCell cell8 = new PdfPCell();
                cell8.Border = 0;
                cell8.VerticalAlignment = 2;
                cell8.AddElement(new Paragraph("", fontNormal));
                PdfPCell cell9 = new PdfPCell();
                cell9.VerticalAlignment = 2;
                cell9.AddElement(new Paragraph("Agent's Reference", fontNormal));
                PdfPCell cell10 = new PdfPCell();
                cell10.VerticalAlignment = 2;
                cell10.AddElement(new Paragraph("", fontNormal));
                table3.AddCell(cell5);
                table3.AddCell(cell6);
                table3.AddCell(cell7);
                table3.AddCell(cell8);
                table3.AddCell(cell9);
                table3.AddCell(cell10);
                // Widths are relative weights, not points. They sum to 127.4, so each 30-weight
                // label column gets 30/127.4, about 24 percent, of the table width.
                float[] widths2 = new float[] { 5f, 30f, 22.4f, 10f, 30f, 30f };
                table3.SetWidths(widths2);
                PdfPCell cell11 = new PdfPCell();
                cell11.AddElement(new Paragraph("22", fontNormal));
                PdfPCell cell12 = new PdfPCell();
                cell12.AddElement(new Paragraph("Filing date", fontNormal));
                PdfPCell cell13 = new PdfPCell();
                cell13.AddElement(new Paragraph("Not Assigned", fontNormal));
                PdfPCell cell14 = new PdfPCell();
                cell14.AddElement(new Paragraph("", fontNormal));
                cell14.Border = 0;
                PdfPCell cell15 = new PdfPCell();
                cell15.AddElement(new Paragraph("GPA Number ", fontNormal));
                PdfPCell cell16 = new PdfPCell();
                cell16.AddElement(new Paragraph("", fontNormal));
                table3.AddCell(cell11);
                table3.AddCell(cell12);
                table3.AddCell(cell13);
                table3.AddCell(cell14);
                table3.AddCell(cell15);
                table3.AddCell(cell16);

                // The centre column holds the legend of nature codes, and the right column is an
                // empty bordered box with the same small weight as the code column.
                PdfPTable table4 = new PdfPTable(3);
                table4.DefaultCell.Border = 0;
                table4.WidthPercentage = 100;
                table4.HorizontalAlignment = 0;
                PdfPCell cell17 = new PdfPCell();
                cell17.VerticalAlignment = 1;
                cell17.AddElement(new Paragraph("NA", fontNormal));
                PdfPCell cell18 = new PdfPCell();
                cell18.AddElement(new Paragraph("Nature(O = Ordinary, CE = Certification, CO = Collective, CU = Honest Concurrent User)", fontNormal));
                cell18.VerticalAlignment = 1;
                PdfPCell cell19 = new PdfPCell();
                cell19.AddElement(new Paragraph("", fontNormal));
                cell19.VerticalAlignment = 2;
                table4.AddCell(cell17);
                table4.AddCell(cell18);
                table4.AddCell(cell19);
                float[] widths3 = new float[] { 3f, 80f, 3f };
                table4.SetWidths(widths3);
                // The weights 4+50 on each side split this heading row into equal halves, so the
                // "Applicant" and "Address For Service" labels sit over the 50/50 columns of
                // table6 below.
                PdfPTable table5 = new PdfPTable(4);
                table5.DefaultCell.Border = 0;
                table5.WidthPercentage = 100;
                table5.HorizontalAlignment = 0;
                PdfPCell cell20 = new PdfPCell();
                cell20.VerticalAlignment = 1;
                cell20.AddElement(new Paragraph("73", fontNormal));
                PdfPCell cell21 = new PdfPCell();
                cell21.AddElement(new Paragraph("Applicant", fontNormal));
                cell21.VerticalAlignment = 1;
                PdfPCell cell22 = new PdfPCell();
                cell22.AddElement(new Paragraph("74", fontNormal));
                cell22.VerticalAlignment = 2;
                PdfPCell cell23 = new PdfPCell();
                cell23.AddElement(new Paragraph("Address For Service", fontNormal));
                cell23.VerticalAlignment = 2;
                table5.AddCell(cell20);
                table5.AddCell(cell21);
                table5.AddCell(cell22);
                table5.AddCell(cell23);
                float[] widths4 = new float[] { 4f, 50f, 4f, 50f };
                table5.SetWidths(widths4);
                PdfPTable table6 = new PdfPTable(2);
                table6.DefaultCell.Border = 0;
                table6.WidthPercentage = 100;
                table6.HorizontalAlignment = 0;
                PdfPCell cell24 = new PdfPCell();
                cell24.VerticalAlignment = 1;

                // More than two applicants switch to the 6-point font so the list stays compact;
                // one or two are set at 8 points. For example, three applicants give three address
                // blocks in 6 point, each followed by a blank paragraph as a spacer.
                if (tm1Object.applicant.Length > 2)
                {
                    for (int j = 0; j < tm1Object.applicant.Length; j++)
                    {
                        // Each applicant's whole multi-line address is added as one Phrase. A null
                        // entry in the array adds an empty block, because AddressToString returns
                        // "" for null.
                        cell24.AddElement(new Phrase(AddressToString(tm1Object.applicant[j]), font));
                        cell24.AddElement(new Paragraph(" ", font));
                    }
                }
                else
                {
                    for (int j = 0; j < tm1Object.applicant.Length; j++)
                    {
                        cell24.AddElement(new Phrase(AddressToString(tm1Object.applicant[j]), fontNormal));
                        cell24.AddElement(new Paragraph(" ", fontNormal));
                    }
                }

                PdfPCell cell25 = new PdfPCell();
                // The service address box is fixed at 90 points, unlike the applicant cell beside
                // it, whose height follows its content.
                cell25.FixedHeight = 90f;
                cell25.AddElement(new Phrase(AddressToString(tm1Object.addressForService), fontNormal));
                cell25.VerticalAlignment = 1;
                table6.AddCell(cell24);
                table6.AddCell(cell25);
                float[] widths5 = new float[] { 50f, 50f };
                table6.SetWidths(widths5);

                // Five columns: code 57 with its label, code 51 with its label, and the
                // classification number from tm1Object in the narrow last column.
                PdfPTable table7 = new PdfPTable(5);
                table7.DefaultCell.Border = 0;
                table7.WidthPercentage = 100f;
                table7.HorizontalAlignment = 0;
                PdfPCell cell26 = new PdfPCell();
                cell26.VerticalAlignment = 1;
                cell26.AddElement(new Paragraph("57", fontNormal));
                PdfPCell cell27 = new PdfPCell();
                cell27.AddElement(new Paragraph("Specification of Goods/Services", fontNormal));
                cell27.VerticalAlignment = 1;
                PdfPCell cell28 = new PdfPCell();
                cell28.AddElement(new Paragraph("51", fontNormal));
                cell28.VerticalAlignment = 1;
                PdfPCell cell29 = new PdfPCell();
                cell29.AddElement(new Paragraph("International Classification", fontNormal));
                cell29.VerticalAlignment = 1;
                PdfPCell cell30 = new PdfPCell();
                cell30.AddElement(new Paragraph(Convert.ToString(tm1Object.internationalClassificationNumber), fontNormal));
                cell30.VerticalAlignment = 1;
                table7.AddCell(cell26);
                table7.AddCell(cell27);
                table7.AddCell(cell28);
                table7.AddCell(cell29);
                table7.AddCell(cell30);
                float[] widths6 = new float[] { 5f, 40f, 5f, 45f, 5f };
                table7.SetWidths(widths6);
                // Holds a single empty bordered cell under the goods/services heading; table10
                // below does the same under the endorsements heading.
                PdfPTable table8 = new PdfPTable(1);
                table8.DefaultCell.Border = 0;
                table8.WidthPercentage = 100f;
                table8.HorizontalAlignment = 0;
                PdfPCell cell31 = new PdfPCell();
                cell31.VerticalAlignment = 1;
                table8.AddCell(cell31);
                PdfPTable table9 = new PdfPTable(2);
                table9.DefaultCell.Border = 0;
                table9.WidthPercentage = 100f;
                table9.HorizontalAlignment = 0;
                PdfPCell cell32 = new PdfPCell();
                cell32.VerticalAlignment = 1;
                cell32.AddElement(new Paragraph("58", fontNormal));
                PdfPCell cell33 = new PdfPCell();
                cell33.VerticalAlignment = 1;
                cell33.AddElement(new Paragraph(" Endorsements", fontNormal));
                table9.AddCell(cell32);
                table9.AddCell(cell33);
                float[] widths7 = new float[] { 5f, 95f };
                table9.SetWidths(widths7);
                PdfPTable table10 = new PdfPTable(1);
                table10.DefaultCell.Border = 30;
                table10.WidthPercentage = 100f;
                table10.HorizontalAlignment = 0;
                PdfPCell cell34 = new PdfPCell();
                cell34.VerticalAlignment = 1;
                table10.AddCell(cell34);

                // Seven-column heading for convention priority: a leading label followed by three
                // code/label pairs (31 Number, 32 Date, 33 Country) whose 5+25 weights repeat
                // three times.
                PdfPTable table11 = new PdfPTable(7);
                table11.DefaultCell.Border = 0;
                table11.WidthPercentage = 100;
                table11.HorizontalAlignment = 0;
                PdfPCell cell35 = new PdfPCell();
                cell35.VerticalAlignment = 1;
                cell35.AddElement(new Paragraph(" Convention Priority claimed", fontNormal));
                PdfPCell cell36 = new PdfPCell();
                cell36.AddElement(new Paragraph("31 ", fontNormal));
                cell36.VerticalAlignment = 1;
                PdfPCell cell37 = new PdfPCell();
                cell37.AddElement(new Paragraph(" Number", fontNormal));
                PdfPCell cell38 = new PdfPCell();
                // The fixed height is set on cell35, the leading label, pinning it at 15 points;
                // cell38 keeps a height driven by its content.
                cell35.FixedHeight = 15f;
                cell38.AddElement(new Paragraph("32 ", fontNormal));
                cell38.VerticalAlignment = 1;
                PdfPCell cell39 = new PdfPCell();
                cell39.VerticalAlignment = 2;
                cell39.AddElement(new Paragraph("Date ", fontNormal));
                PdfPCell cell40 = new PdfPCell();
                cell40.AddElement(new Paragraph("33 ", fontNormal));
                cell40.VerticalAlignment = 1;
                PdfPCell cell41 = new PdfPCell();
                cell41.VerticalAlignment = 2;
                cell41.AddElement(new Paragraph(" Country", fontNormal));
                table11.AddCell(cell35);
                table11.AddCell(cell36);
                table11.AddCell(cell37);
                table11.AddCell(cell38);
                table11.AddCell(cell39);
                table11.AddCell(cell40);
                table11.AddCell(cell41);
                float[] widths8 = new float[] { 30f, 5f, 25f, 5f, 25f, 5f, 25f };
                table11.SetWidths(widths8);

                // Three value columns under the priority headings. Each cell lists one field of
                // every priority entry in array order, so entry k sits at the same position in the
                // number, date and country columns.
                PdfPTable table12 = new PdfPTable(3);
                table12.DefaultCell.Border = 0;
                // The heading weights sum to 120 and the leading label takes 30 of them, or 25
                // percent. A right-aligned table at 75 percent therefore starts where the "31"
                // column starts.
                table12.WidthPercentage = 75f;
                table12.HorizontalAlignment = 2;
                PdfPCell cell42 = new PdfPCell();
                cell42.VerticalAlignment = 2;
                // A null or empty priority array still puts a single blank paragraph into the cell
                // so the row is drawn. The same check repeats for the date and country cells
                // below.
                if (tm1Object.priority != null)
                {
                    if (tm1Object.priority.Length != 0)
                    {
                        for (int k = 0; k < tm1Object.priority.Length; k++)
                        {
                            cell42.AddElement(new Paragraph(tm1Object.priority[k].priorityNo, fontNormal));
                        }
                    }
                    else
                    {
                        cell42.AddElement(new Paragraph(" ", fontNormal));
                    }
                }
                else
                {
                    cell42.AddElement(new Paragraph(" ", fontNormal));
                }

                PdfPCell cell43 = new PdfPCell();
                if (tm1Object.priority != null)
                {
                    if (tm1Object.priority.Length != 0)
                    {
                        for (int k = 0; k < tm1Object.priority.Length; k++)
                        {
                            cell43.AddElement(new Paragraph(tm1Object.priority[k].priorityDate, fontNormal));
                        }
                    }
                    else
                    {
                        cell43.AddElement(new Paragraph(" ", fontNormal));
                    }
                }
                else
                {
                    cell43.AddElement(new Paragraph(" ", fontNormal));
                }

                cell43.VerticalAlignment = 2;
                PdfPCell cell44 = new PdfPCell();
                cell44.VerticalAlignment = 2;
                if (tm1Object.priority != null)
                {
                    if (tm1Object.priority.Length != 0)
                    {
                        for (int k = 0; k < tm1Object.priority.Length; k++)
                        {
                            cell44.AddElement(new Paragraph(tm1Object.priority[k].priorityCountry, fontNormal));
                        }
                    }
                    else
                    {
                        cell44.AddElement(new Paragraph(" ", fontNormal));
                    }
                }
                else
                {
                    cell44.AddElement(new Paragraph(" ", fontNormal));
                }

                table12.AddCell(cell42);
                table12.AddCell(cell43);
                table12.AddCell(cell44);
                // Right-aligned half-width table holding the "AS" label and an empty bordered box.
                PdfPTable table13 = new PdfPTable(2);
                table13.DefaultCell.Border = 0;
                table13.WidthPercentage = 50f;
                table13.HorizontalAlignment = 2;
                PdfPCell cell45 = new PdfPCell();
                cell45.VerticalAlignment = 2;
                cell45.AddElement(new Paragraph("AS ", fontNormal));
                PdfPCell cell46 = new PdfPCell();
                cell46.VerticalAlignment = 2;
                table13.AddCell(cell45);
                table13.AddCell(cell46);
                // Signature block: the left cell is an empty box, and the right one is a
                // borderless cell fixed at 120 points. It carries the declaration text, the date
                // line and an underlined blank above the agent caption.
                PdfPTable table14 = new PdfPTable(2);
                table14.DefaultCell.Border = 0;
                table14.WidthPercentage = 100f;
                table14.HorizontalAlignment = 0;
                PdfPCell cell47 = new PdfPCell();
                cell47.VerticalAlignment = 5;
                PdfPCell cell48 = new PdfPCell();
                cell48.FixedHeight = 120f;
                cell48.AddElement(new Paragraph("The Applicant claims to be the proprietor of the accompanying", fontNormal));
                cell48.AddElement(new Paragraph("trade mark which is proposed to be or is being used in respect", fontNormal));
                cell48.AddElement(new Paragraph("of the aforementioned specification of goods/services", fontNormal));
                cell48.AddElement(new Paragraph(" "));
                cell48.AddElement(new Paragraph("Date this day of: ", fontNormal));
                cell48.AddElement(new Paragraph("  ", fontNormal));
                cell48.AddElement(new Paragraph("                                                     .", fontUnderline));
                cell48.AddElement(new Paragraph(" Signature of authorized agent", fontNormal));
                cell48.VerticalAlignment = 1;
                cell48.Border = 0;
                table14.AddCell(cell47);
                table14.AddCell(cell48);
                float[] widths9 = new float[] { 50f, 50f };
                table14.SetWidths(widths9);
                // Half-width, left-aligned heading for the trade mark representation.
                PdfPTable table15 = new PdfPTable(2);
                table15.DefaultCell.Border = 0;
                table15.WidthPercentage = 50f;
                table15.HorizontalAlignment = 0;
                PdfPCell cell49 = new PdfPCell();
                cell49.AddElement(new Paragraph("54", fontNormal));
                cell49.VerticalAlignment = 2;
                PdfPCell cell50 = new PdfPCell();
                cell50.VerticalAlignment = 2;
                cell50.AddElement(new Paragraph("Representation of Trade mark", fontNormal));
                table15.AddCell(cell49);
                table15.AddCell(cell50);
                float[] widths10 = new float[] { 5f, 45f };
                table15.SetWidths(widths10);
                // Page order comes from these Add calls, not from the order the tables were built.
                // The representation heading table15 goes in before the signature block table14,
                // and single-space paragraphs add vertical gaps between groups.
                document.Add(table3);
                document.Add(new Paragraph(" "));
                document.Add(table4);
                document.Add(new Paragraph(" "));
                document.Add(table5);
                document.Add(table6);
                document.Add(table7);
                document.Add(table8);
                document.Add(table9);
                document.Add(table10);
                document.Add(new Paragraph(" "));
                document.Add(table11);
                document.Add(table12);
                document.Add(table13);
                document.Add(new Paragraph(" "));
                document.Add(table15);
                document.Add(table14);
                // Closing the document finishes the temporary file and, through the writer, closes
                // its FileStream. The reader below can only open a complete file after this call.
                document.Close();
                // Second pass: the finished temporary file is read back and copied page by page
                // into the final file through the stamper.
                PdfReader reader = new PdfReader(m_fullPath + m_pdfFileName + "T.pdf");
                FileStream outFile = new FileStream(m_fullPath + m_pdfFileName + ".pdf", FileMode.Create);
                PdfStamper stamper = new PdfStamper(reader, outFile);
                // PdfReader numbers pages from 1, so the loop runs from 1 up to and including
                // NumberOfPages.
                for (int pageNumber = 1; pageNumber <= reader.NumberOfPages; pageNumber++)
                {
                    // Using the rotated page size keeps the mark centred on rotated pages as well.
                    Rectangle pageSizeWithRotation = reader.GetPageSizeWithRotation(pageNumber);
                    // Under-content is drawn beneath the page's existing content, so the mark sits
                    // behind the form text instead of covering it.
                    PdfContentByte underContent = stamper.GetUnderContent(pageNumber);
                    // Standard Helvetica-Bold with Cp1252 encoding; the false argument means no
                    // font program is embedded.
                    underContent.SetFontAndSize(BaseFont.CreateFont("Helvetica-Bold", "Cp1252", false), 60f);
                    PdfGState gs1 = new PdfGState();
                    // The graphics state with 0.3 fill opacity makes the grey text translucent.
                    gs1.FillOpacity = 0.3f;
                    underContent.SetGState(gs1);
                    underContent.SetColorFill(BaseColor.GRAY);
                    underContent.BeginText();
                    // Alignment 1 centres the text on the point at half the page width and half
                    // the page height, and the last argument rotates it by 45 degrees.
                    underContent.ShowTextAligned(1, "CLIENT GENERATED", pageSizeWithRotation.Width / 2f, pageSizeWithRotation.Height / 2f, 45f);
                    underContent.EndText();
                }
                // The stamper must be closed first, because that writes the output. The streams
                // and reader are closed next, and the temporary file is deleted only after the
                // reader has released it.
                stamper.Close();
                outFile.Close();
                reader.Close();
                File.Delete(m_fullPath + m_pdfFileName + "T.pdf");
                // documentURL receives a local file path built the same way as the output stream's
                // path.
                response.documentURL = m_fullPath + m_pdfFileName + ".pdf";
                response.noError = true;
            }
            catch (Exception exception)
            {
                // Exceptions from any step, from the file streams to the stamper, end here. The
                // caller gets only the message text and an empty documentURL.
                response.noError = false;
                response.errorMessage = exception.Message;
                response.documentURL = "";
            }
            return response;
        }

        /// <summary>
        /// Flattens one party into lines with AppendLine. Name, address and country code are always
        /// written, even when empty; town, zip code, phone, fax and email are skipped only when
        /// exactly equal to "". A null field is not equal to "", so it still produces a line: an
        /// empty one for town or zip code, or a bare label such as "Phone :" for the contact
        /// fields. A null party returns "". For example, with an empty town the country code
        /// follows the address directly, and the text ends with a trailing newline.
        /// </summary>
        private string AddressToString(ApplicantObject p_addressForService)
        {
            string m_addressForService = "";
            StringBuilder m_sb = new StringBuilder();
            if (p_addressForService != null)
            {
                m_sb.AppendLine(p_addressForService.name);
                m_sb.AppendLine(p_addressForService.address);
                if (p_addressForService.town != "")
                    m_sb.AppendLine(p_addressForService.town);

                m_sb.AppendLine(p_addressForService.countryCode);

                if (p_addressForService.zipCode != "")
                    m_sb.AppendLine(p_addressForService.zipCode);

                if (p_addressForService.phone != "")
                    m_sb.AppendLine("Phone :" + p_addressForService.phone);

                if (p_addressForService.fax != "")
                    m_sb.AppendLine("Fax :" + p_addressForService.fax);

                if (p_addressForService.email != "")
                    m_sb.AppendLine("Email :" + p_addressForService.email);
            }
            m_addressForService += m_sb.ToString();
            return m_addressForService;
        }

        /// <summary>
        /// Parses the input with DateTime.Parse under the current culture and rebuilds it as a
        /// two-digit day, a two-digit month and the year, separated by slashes. For example, day 5
        /// of month 3 gives "05/03/" followed by the year. Null, empty or unparsable input is
        /// caught and returns "".
        /// </summary>
        private string CustomizeDate(string unformattedDate)
        {
            string formattedDate = "";
            try
            {
                formattedDate = DateTime.Parse(unformattedDate).Day.ToString("D2") + "/" +
                                                   DateTime.Parse(unformattedDate).Month.ToString("D2") + "/" +
                                                   DateTime.Parse(unformattedDate).Year.ToString();
            }
            catch (Exception ex)
            {
                formattedDate = "";
            }

            return formattedDate;
        }

        /// <summary>
        /// Puts a semicolon before every entry's association text, then lets CleanUpValues strip
        /// the first character. For example, entries "X" and "Y" build ";X;Y" and return "X;Y". A
        /// null or empty array leaves the string empty, and CleanUpValues returns that as "".
        /// </summary>
        private string FormatAssociation(AssociationsObject[] assocList)
        {
            string associate = "";

            if (assocList != null)
            {
                if (assocList.Length != 0)
                {
                    for (int i = 0; i < assocList.Length; i++)
                    {
                        associate = associate + ";" + assocList[i].association;
                    }
                }
            }

            return CleanUpValues(associate);
        }

        /// <summary>
        /// Drops the first character of any non-empty string, whatever that character is, so it
        /// relies on callers such as FormatAssociation to supply the leading separator. Null or ""
        /// return "".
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
        /// Parses like CustomizeDate but writes the month as a name from GetFullMonth, with spaces
        /// between the parts. For example, day 5 of month 3 gives "05 March " followed by the year;
        /// unparsable input gives "".
        /// </summary>
        private string CustomizeToFullDate(string unformattedDate)
        {
            string formattedDate = "";
            try
            {
                formattedDate = DateTime.Parse(unformattedDate).Day.ToString("D2") + " " +
                                                    GetFullMonth(DateTime.Parse(unformattedDate).Month) + " " +
                                                    DateTime.Parse(unformattedDate).Year.ToString();
            }
            catch (Exception ex)
            {
                formattedDate = "";
            }
            return formattedDate;
        }

        /// <summary>
        /// Maps month numbers 1 to 12 to English names; any other value matches no case and returns
        /// "".
        /// </summary>
        private string GetFullMonth(int p_month)
        {
            string fullMonth = "";

            switch (p_month)
            {
                case 1:
                    fullMonth = "January";
                    break;
                case 2:
                    fullMonth = "February";
                    break;
                case 3:
                    fullMonth = "March";
                    break;
                case 4:
                    fullMonth = "April";
                    break;
                case 5:
                    fullMonth = "May";
                    break;
                case 6:
                    fullMonth = "June";
                    break;
                case 7:
                    fullMonth = "July";
                    break;
                case 8:
                    fullMonth = "August";
                    break;
                case 9:
                    fullMonth = "September";
                    break;
                case 10:
                    fullMonth = "October";
                    break;
                case 11:
                    fullMonth = "November";
                    break;
                case 12:
                    fullMonth = "December";
                    break;
            }

            return fullMonth;
        }

        /// <summary>
        /// Formats with the custom pattern "0.00", rounding to two decimal places and using the
        /// current culture's decimal separator. For example, 2 gives "2.00" and 3.14159 gives
        /// "3.14"; if an exception occurs, the fixed text "0.00" is returned.
        /// </summary>
        private string DecimalFormat(double myNumber)
        {
            string formattedNumbers = "";
            try
            {
                formattedNumbers = string.Format("{0:0.00}", myNumber);
            }
            catch (Exception ex)
            {
                formattedNumbers = "0.00";
            }

            return formattedNumbers;
        }
    }
}
