/*
 * Builds an A4 trade mark application form as a PDF from a P8PObject and reports the outcome in a
 * PDFGenerationResponse. GenerateP8PPDF lays the form out as a stack of iTextSharp tables, fills
 * the applicant and service address boxes through AddressToString, and lists any priority claims.
 * It then writes the form to a temporary file. It re-opens that file and copies it into the final
 * file, stamping a faint diagonal watermark beneath each page's content, then deletes the
 * temporary file. The remaining private helpers turn dates, month numbers, association lists and
 * decimals into display strings. The date and decimal helpers catch exceptions and return a
 * fallback value.
 */
using System;
using System.IO;
using System.Text;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Configuration;
using System.Windows.Forms;
using System.Resources;
using System.ServiceModel;
namespace TorteVik.Classes
{
    /// <summary>
    /// Holds no fields: every font, table and stream is a local of GenerateP8PPDF, so an instance
    /// carries no state between calls.
    /// </summary>
    public class CreateP8PPDF
    {
        /// <summary>
        /// On success this returns noError true and sets documentURL to the final file path. Any
        /// exception along the way is caught and reported through errorMessage, with documentURL
        /// set to an empty string. pdfFileName is a base name without extension, and both file
        /// paths are derived from it.
        /// </summary>
        public PDFGenerationResponse GenerateP8PPDF(P8PObject tm1Object, string pdfFileName)
        {
            PDFGenerationResponse response = new PDFGenerationResponse();

            // iTextSharp's A4 page size is 595 by 842 points, which later fixes where the
            // watermark is centred.
            Document document = new Document(iTextSharp.text.PageSize.A4);
            try
            {
                // This is the temporary first-pass file: the base name plus "T.pdf". The path is
                // plain string concatenation, so the TMDocuments setting must end with a directory
                // separator for the file to land inside that folder. For example, a base name "X"
                // gives "...XT.pdf" here and "...X.pdf" as the final file.
                string fileName3 = ConfigurationManager.AppSettings["TMDocuments"] + pdfFileName + "T.pdf";


                string fileName4 = ConfigurationManager.AppSettings["TMDocuments"] + pdfFileName + ".pdf";
                // The writer must be bound to the document before Open. FileMode.Create overwrites
                // an existing temporary file with the same name.
                PdfWriter.GetInstance(document, new FileStream(fileName3, FileMode.Create));
                Font FONT6 = new Font(Font.FontFamily.HELVETICA, 6, Font.NORMAL);
                Font FONT8 = new Font(Font.FontFamily.HELVETICA, 8, Font.NORMAL);
                Font BOLD8 = new Font(Font.FontFamily.HELVETICA, 8, Font.BOLD);
                // Despite its name, ITALIC8 is an underlined style, and the signature line further
                // down relies on that.
                Font ITALIC8 = new Font(Font.FontFamily.HELVETICA, 8, Font.UNDERLINE);
                Font HEADER = new Font(Font.FontFamily.HELVETICA, 11, Font.BOLD);
                Font HEADER2 = new Font(Font.FontFamily.HELVETICA, 10, Font.NORMAL);
                Font Rectangle = new Font(Font.FontFamily.HELVETICA, 20, Font.BOLD);
                Font FirstNotation = new Font(Font.FontFamily.HELVETICA, 15, Font.BOLD);
                Font bulletedInBoldUnderlined = new Font(Font.FontFamily.TIMES_ROMAN, 15, Font.BOLD);
                Font underlined1 = new Font(Font.FontFamily.TIMES_ROMAN, 15, Font.BOLD);
                underlined1.IsUnderlined();
                // Content can be added only after Open; the fonts above are standalone objects and
                // do not need an open document.
                document.Open();
                #region section 1

                // This is the two-column header: the form title sits on the left and a
                // fixed-height customer code box on the right.
                PdfPTable table1 = new PdfPTable(2);
                // DefaultCell settings apply only to cells added from plain text. A PdfPCell
                // object passed to AddCell keeps its own default border, so cells in these tables
                // are boxed unless they set Border = 0 themselves.
                table1.DefaultCell.Border = 0;
                table1.WidthPercentage = 100f;
                table1.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell header = new PdfPCell();
                header.VerticalAlignment = 1;
                header.AddElement(new Paragraph("REPUBLIC OF SOUTH AFRICA", BOLD8));
                header.AddElement(new Paragraph("TRADE MARKS ACT, 1993", BOLD8));
                header.AddElement(new Paragraph(" "));
                header.AddElement(new Paragraph("APPLICATION FOR THE REGISTRATION OF A TRADE MARK", BOLD8));
                header.AddElement(new Paragraph("Section 9, 14, 42,43 and 63-Regulation 11, 56 and 57", BOLD8));
                header.AddElement(new Paragraph(" "));
                header.AddElement(new Paragraph("APPLICATION FOR THE REGISTRATION OF THE ACCOMPANYING TRADE MARK IS HEREBY MADE BY THE UNDERMENTIONED APPLICANT", FONT8));
                header.AddElement(new Paragraph("  ", FONT8));
                // Border 0 leaves the title text unboxed, while the customer code box beside it
                // keeps its border.
                header.Border = 0;

                PdfPCell header1 = new PdfPCell();
                header1.FixedHeight = 90f;
                header1.AddElement(new Paragraph(" "));
                header1.AddElement(new Paragraph(" ", FONT8));
                // Paragraph alignment 1 is Element.ALIGN_CENTER, so the label is centred
                // horizontally in the box.
                Paragraph h1 = new Paragraph("CALVIVAN CUSTOMER CODE", HEADER2); h1.Alignment = 1; header1.AddElement(h1);
                header1.AddElement(new Paragraph(" "));
                // The code printed here comes from the shared GlobalVariables.userOrgPKID, not
                // from tm1Object. Whatever that field holds when the method runs is what appears
                // on the form.
                Paragraph h2 = new Paragraph(GlobalVariables.userOrgPKID, HEADER); h2.Alignment = 1; header1.AddElement(h2);
                header1.AddElement(new Paragraph(" "));
                header1.AddElement(new Paragraph(" "));
                Paragraph h3 = new Paragraph(" ", FONT8); h3.Alignment = 1; header1.AddElement(h3);

                header1.VerticalAlignment = 1;


                table1.AddCell(header);
                table1.AddCell(header1);


                document.Add(table1);

                float[] columnWidths1 = new float[] { 65f, 35f };
                table1.SetWidths(columnWidths1);

                #endregion

                #region section 2


                // This narrow box, 45% of the page width, carries the office-use heading. It is
                // added immediately, so it follows the header table on the page.
                PdfPTable forOfficeUse = new PdfPTable(1);
                forOfficeUse.DefaultCell.Border = 0;
                forOfficeUse.WidthPercentage = 45f;
                forOfficeUse.HorizontalAlignment = Element.ALIGN_LEFT;
                PdfPCell officeUse = new PdfPCell();
                Paragraph onlyOffice = new Paragraph("For Office Use Only", FONT8);
                officeUse.Colspan = 5;
                onlyOffice.Alignment = 1;
                officeUse.AddElement(onlyOffice);
                PdfPCell oU = new PdfPCell();
                oU.VerticalAlignment = Element.ALIGN_LEFT;
                forOfficeUse.AddCell(officeUse);
                document.Add(forOfficeUse);

                // This six-column grid holds the application number and filing date rows. A
                // PdfPTable wraps to a new row after every sixth cell, so the twelve AddCell calls
                // below produce exactly two rows.
                PdfPTable table2WithRectangle = new PdfPTable(6);
                table2WithRectangle.DefaultCell.Border = 0;

                table2WithRectangle.WidthPercentage = 100f;
                table2WithRectangle.HorizontalAlignment = Element.ALIGN_LEFT;


                PdfPCell text1 = new PdfPCell();
                text1.AddElement(new Paragraph("21", FONT8));
                text1.VerticalAlignment = Element.ALIGN_CENTER;

                PdfPCell text2 = new PdfPCell();
                text2.AddElement(new Paragraph("Application Number", FONT8));
                text2.VerticalAlignment = Element.ALIGN_CENTER;

                PdfPCell text3 = new PdfPCell();
                text3.AddElement(new Paragraph("NONE", FirstNotation));
                text3.VerticalAlignment = Element.ALIGN_RIGHT;

                PdfPCell text4 = new PdfPCell();
                // The unboxed fourth cell leaves a gap between the office-filled pair on the left
                // and the agent's label and box on the right.
                text4.Border = 0;
                text4.VerticalAlignment = Element.ALIGN_RIGHT;
                text4.AddElement(new Paragraph("", FONT8));

                PdfPCell text5 = new PdfPCell();
                text5.VerticalAlignment = Element.ALIGN_RIGHT;
                text5.AddElement(new Paragraph("Agent's Reference", FONT8));

                PdfPCell text6 = new PdfPCell();
                text6.VerticalAlignment = Element.ALIGN_RIGHT;
                text6.AddElement(new Paragraph("", FONT8));

                table2WithRectangle.AddCell(text1);
                table2WithRectangle.AddCell(text2);
                table2WithRectangle.AddCell(text3);
                table2WithRectangle.AddCell(text4);
                table2WithRectangle.AddCell(text5);
                table2WithRectangle.AddCell(text6);


                // SetWidths takes relative widths. These sum to 127.4, so the 5 for the
                // field-number column gets about 3.9% of the table width and each 30 gets about
                // 23.5%.
                float[] columnWidths2 = new float[] { 5f, 30f, 22.4F, 10f, 30f, 30f };
                table2WithRectangle.SetWidths(columnWidths2);


                // This is the second row of the same grid, matching the first row cell for cell,
                // with the fourth cell again unboxed.
                PdfPCell text1with = new PdfPCell();
                text1with.AddElement(new Paragraph("22", FONT8));

                PdfPCell text2with = new PdfPCell();
                text2with.AddElement(new Paragraph("Filing date", FONT8));

                PdfPCell text3with = new PdfPCell();
                text3with.AddElement(new Paragraph("Not Assigned", FONT8));

                PdfPCell text4with = new PdfPCell();
                text4with.AddElement(new Paragraph("", FONT8));
                text4with.Border = 0;
                PdfPCell text5with = new PdfPCell();
                text5with.AddElement(new Paragraph("GPA Number ", FONT8));

                PdfPCell text6with = new PdfPCell();
                text6with.AddElement(new Paragraph("", FONT8));

                table2WithRectangle.AddCell(text1with);
                table2WithRectangle.AddCell(text2with);
                table2WithRectangle.AddCell(text3with);
                table2WithRectangle.AddCell(text4with);
                table2WithRectangle.AddCell(text5with);
                table2WithRectangle.AddCell(text6with);

                // The nature row has a narrow field-number cell, the explanation, and an empty
                // box. Widths 3, 80 and 3 sum to 86, so each side column gets about 3.5%.
                PdfPTable table4 = new PdfPTable(3);
                table4.DefaultCell.Border = 0;

                table4.WidthPercentage = 100f;
                table4.HorizontalAlignment = Element.ALIGN_LEFT;


                PdfPCell text7 = new PdfPCell();
                text7.VerticalAlignment = Element.ALIGN_CENTER;
                text7.AddElement(new Paragraph("NA", FONT8));


                PdfPCell text8 = new PdfPCell();
                text8.AddElement(new Paragraph("Nature(O = Ordinary, CE = Certification, CO = Collective, CU = Honest Concurrent User)", FONT8));
                text8.VerticalAlignment = Element.ALIGN_CENTER;

                PdfPCell text9 = new PdfPCell();
                text9.AddElement(new Paragraph("", FONT8));
                text9.VerticalAlignment = Element.ALIGN_RIGHT;

                table4.AddCell(text7);
                table4.AddCell(text8);
                table4.AddCell(text9);


                float[] columnWidths4 = new float[] { 3f, 80f, 3 };
                table4.SetWidths(columnWidths4);


                // These are the headings for the applicant box and the address-for-service box
                // that table6 fills below. Widths 4, 50, 4, 50 split the row at exactly half,
                // lining each label pair up with one of table6's 50/50 columns.
                PdfPTable table5 = new PdfPTable(4);
                table5.DefaultCell.Border = 0;

                table5.WidthPercentage = 100f;
                table5.HorizontalAlignment = Element.ALIGN_LEFT;


                PdfPCell text10 = new PdfPCell();
                text10.VerticalAlignment = Element.ALIGN_CENTER;
                text10.AddElement(new Paragraph("73", FONT8));

                PdfPCell text11 = new PdfPCell();
                text11.AddElement(new Paragraph("Applicant", FONT8));
                text11.VerticalAlignment = Element.ALIGN_CENTER;

                PdfPCell text12 = new PdfPCell();
                text12.AddElement(new Paragraph("74", FONT8));
                text12.VerticalAlignment = Element.ALIGN_RIGHT;

                PdfPCell text13 = new PdfPCell();
                text13.AddElement(new Paragraph("Address For Service", FONT8));
                text13.VerticalAlignment = Element.ALIGN_RIGHT;

                table5.AddCell(text10);
                table5.AddCell(text11);
                table5.AddCell(text12);
                table5.AddCell(text13);

                float[] columnWidths5 = new float[] { 4f, 50F, 4f, 50F };
                table5.SetWidths(columnWidths5);


                PdfPTable table6 = new PdfPTable(2);
                table6.DefaultCell.Border = 0;

                table6.WidthPercentage = 100f;
                table6.HorizontalAlignment = Element.ALIGN_LEFT;

                // A null applicant array throws at the Length check, and the catch turns that into
                // a failed response. An empty array leaves the cell blank.
                PdfPCell text16 = new PdfPCell();
                text16.VerticalAlignment = Element.ALIGN_CENTER;
                // More than two applicants switch the whole list to 6-point text: three applicants
                // print in FONT6, while one or two print in FONT8. Each address is followed by a
                // blank paragraph that separates it from the next.
                if (tm1Object.applicant.Length > 2)
                {
                    for (int i = 0; i < tm1Object.applicant.Length; i++)
                    {
                        text16.AddElement(new Phrase(AddressToString(tm1Object.applicant[i]), FONT6));
                        text16.AddElement(new Paragraph(" ", FONT6));
                    }
                }
                else
                {
                    for (int i = 0; i < tm1Object.applicant.Length; i++)
                    {
                        text16.AddElement(new Phrase(AddressToString(tm1Object.applicant[i]), FONT8));
                        text16.AddElement(new Paragraph(" ", FONT8));
                    }

                }


                // The service address box is held at 90 points high regardless of how long the
                // address is.
                PdfPCell text17 = new PdfPCell();
                text17.FixedHeight = 90;


                // A null addressForService makes AddressToString return an empty string, which
                // leaves the box blank.
                text17.AddElement(new Phrase(AddressToString(tm1Object.addressForService), FONT8));
                text17.VerticalAlignment = 1;


                table6.AddCell(text16);
                table6.AddCell(text17);

                float[] columnWidths6 = new float[] { 50f, 50f };
                table6.SetWidths(columnWidths6);


                // This is the goods/services heading row. The classification number goes in the
                // narrow last column, 5 of the 100 relative width units.
                PdfPTable table7 = new PdfPTable(5);
                table7.DefaultCell.Border = 0;

                table7.WidthPercentage = 100f;
                table7.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell text18 = new PdfPCell();
                text18.VerticalAlignment = Element.ALIGN_CENTER;
                text18.AddElement(new Paragraph("57", FONT8));

                PdfPCell text19 = new PdfPCell();
                text19.AddElement(new Paragraph("Specification of Goods/Services", FONT8));
                text19.VerticalAlignment = Element.ALIGN_CENTER;

                PdfPCell text20 = new PdfPCell();
                text20.AddElement(new Paragraph("51", FONT8));
                text20.VerticalAlignment = Element.ALIGN_CENTER;

                PdfPCell text21 = new PdfPCell();
                text21.AddElement(new Paragraph("International Classification", FONT8));
                text21.VerticalAlignment = Element.ALIGN_CENTER;

                PdfPCell text22 = new PdfPCell();
                text22.AddElement(new Paragraph(Convert.ToString(tm1Object.internationalClassificationNumber), FONT8));
                text22.VerticalAlignment = Element.ALIGN_CENTER;

                table7.AddCell(text18);
                table7.AddCell(text19);
                table7.AddCell(text20);
                table7.AddCell(text21);
                table7.AddCell(text22);


                float[] columnWidths7 = new float[] { 5f, 40f, 5f, 45F, 5F };
                table7.SetWidths(columnWidths7);

                // A single empty full-width box sits under the goods/services heading.
                PdfPTable table72 = new PdfPTable(1);
                table72.DefaultCell.Border = 0;

                table72.WidthPercentage = 100f;
                table72.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell text70 = new PdfPCell();
                text70.VerticalAlignment = Element.ALIGN_CENTER;

                table72.AddCell(text70);

                // This is the endorsements heading. Widths 5 and 95 give the field number 5% of
                // the row.
                PdfPTable table9 = new PdfPTable(2);
                table9.DefaultCell.Border = 0;

                table9.WidthPercentage = 100f;
                table9.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell text27 = new PdfPCell();
                text27.VerticalAlignment = Element.ALIGN_CENTER;
                text27.AddElement(new Paragraph("58", FONT8));

                PdfPCell text28 = new PdfPCell();
                text28.VerticalAlignment = Element.ALIGN_CENTER;
                text28.AddElement(new Paragraph(" Endorsements", FONT8));


                table9.AddCell(text27);
                table9.AddCell(text28);

                float[] columnWidths9 = new float[] { 5f, 95 };
                table9.SetWidths(columnWidths9);

                // A single empty full-width cell sits under the endorsements heading.
                PdfPTable table10 = new PdfPTable(1);
                table10.DefaultCell.Border = 30;
                table10.WidthPercentage = 100f;
                table10.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell text29 = new PdfPCell();
                text29.VerticalAlignment = Element.ALIGN_CENTER;
                table10.AddCell(text29);

                // This is the priority heading: a label column followed by three number/label
                // pairs. The widths sum to 120, so the label takes 30/120 = 25% and the three
                // pairs share the remaining 75%.
                PdfPTable table10WithRectangle = new PdfPTable(7);
                table10WithRectangle.DefaultCell.Border = 0;
                table10WithRectangle.WidthPercentage = 100f;
                table10WithRectangle.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell text30 = new PdfPCell();
                text30.VerticalAlignment = Element.ALIGN_CENTER;
                text30.AddElement(new Paragraph(" Convention Priority claimed", FONT8));

                PdfPCell text31 = new PdfPCell();
                text31.AddElement(new Paragraph("31 ", FONT8));
                text31.VerticalAlignment = Element.ALIGN_CENTER;

                PdfPCell text32 = new PdfPCell();
                text32.AddElement(new Paragraph(" Number", FONT8));


                PdfPCell text33 = new PdfPCell();
                text30.FixedHeight = 15f;
                text33.AddElement(new Paragraph("32 ", FONT8));
                text33.VerticalAlignment = Element.ALIGN_CENTER;



                PdfPCell text34 = new PdfPCell();
                text34.VerticalAlignment = Element.ALIGN_RIGHT;
                text34.AddElement(new Paragraph("Date ", FONT8));

                PdfPCell text35 = new PdfPCell();
                text35.AddElement(new Paragraph("33 ", FONT8));
                text35.VerticalAlignment = Element.ALIGN_CENTER;

                PdfPCell text36 = new PdfPCell();
                text36.VerticalAlignment = Element.ALIGN_RIGHT;
                text36.AddElement(new Paragraph(" Country", FONT8));


                table10WithRectangle.AddCell(text30);
                table10WithRectangle.AddCell(text31);
                table10WithRectangle.AddCell(text32);
                table10WithRectangle.AddCell(text33);
                table10WithRectangle.AddCell(text34);
                table10WithRectangle.AddCell(text35);
                table10WithRectangle.AddCell(text36);

                float[] columnWidths10WithRectangle = new float[] { 30f, 5f, 25, 5f, 25, 5f, 25 };
                table10WithRectangle.SetWidths(columnWidths10WithRectangle);


                // At 75% width and right-aligned, this table sits under the three
                // number/date/country pairs of table10WithRectangle, clear of that table's 25%
                // label column.
                PdfPTable table11 = new PdfPTable(3);
                table11.DefaultCell.Border = 0;
                table11.WidthPercentage = 75f;
                table11.HorizontalAlignment = Element.ALIGN_RIGHT;


                PdfPCell text37 = new PdfPCell();
                text37.VerticalAlignment = Element.ALIGN_RIGHT;
                // Each of the three cells below walks the priority array in the same order, one
                // paragraph per entry. As a result, the nth number, date and country all belong to
                // the same claim. A null or empty array gives a single blank paragraph instead, so
                // the cell still holds one line.
                var item1 = tm1Object.priority;
                if (item1 != null)
                {
                    if (item1.Length != 0)
                    {
                        for (int i = 0; i < item1.Length; i++)
                        {
                            text37.AddElement(new Paragraph(item1[i].priorityNo, FONT8));
                        }
                    }
                    else
                    {
                        text37.AddElement(new Paragraph(" ", FONT8));
                    }
                }
                else
                {
                    text37.AddElement(new Paragraph(" ", FONT8));
                }


                PdfPCell text38 = new PdfPCell();
                item1 = tm1Object.priority;
                if (item1 != null)
                {
                    if (item1.Length != 0)
                    {
                        for (int i = 0; i < item1.Length; i++)
                        {
                            // priorityDate is printed exactly as stored; no date helper is applied
                            // to it.
                            text38.AddElement(new Paragraph(item1[i].priorityDate, FONT8));
                        }
                    }
                    else
                    {
                        text38.AddElement(new Paragraph(" ", FONT8));
                    }
                }
                else
                {
                    text38.AddElement(new Paragraph(" ", FONT8));
                }

                text38.VerticalAlignment = Element.ALIGN_RIGHT;

                PdfPCell text39 = new PdfPCell();
                item1 = tm1Object.priority;
                text39.VerticalAlignment = Element.ALIGN_RIGHT;
                if (item1 != null)
                {
                    if (item1.Length != 0)
                    {
                        for (int i = 0; i < item1.Length; i++)
                        {
                            text39.AddElement(new Paragraph(item1[i].priorityCountry, FONT8));
                        }
                    }
                    else
                    {
                        text39.AddElement(new Paragraph(" ", FONT8));
                    }
                }
                else
                {
                    text39.AddElement(new Paragraph(" ", FONT8));
                }




                table11.AddCell(text37);
                table11.AddCell(text38);
                table11.AddCell(text39);


                // This is a half-width, right-aligned pair holding the "AS" label and an empty box
                // beside it.
                PdfPTable table12 = new PdfPTable(2);
                table12.DefaultCell.Border = 0;
                table12.WidthPercentage = 50f;
                table12.HorizontalAlignment = Element.ALIGN_RIGHT;


                PdfPCell text40 = new PdfPCell();
                text40.VerticalAlignment = Element.ALIGN_RIGHT;
                text40.AddElement(new Paragraph("AS ", FONT8));


                PdfPCell text41 = new PdfPCell();
                text41.VerticalAlignment = Element.ALIGN_RIGHT;

                table12.AddCell(text40);
                table12.AddCell(text41);

                // This is the declaration block: an empty left cell and, on the right, a 120-point
                // unboxed cell holding the claim text, the date line and the signature line.
                PdfPTable invitation = new PdfPTable(2);
                invitation.DefaultCell.Border = 0;
                invitation.WidthPercentage = 100f;
                invitation.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell spacerCell = new PdfPCell();
                spacerCell.VerticalAlignment = Element.ALIGN_MIDDLE;

                PdfPCell text46 = new PdfPCell();
                text46.FixedHeight = 120;
                text46.AddElement(new Paragraph("The Applicant claims to be the proprietor of the accompanying", FONT8));
                text46.AddElement(new Paragraph("trade mark which is proposed to be or is being used in respect", FONT8));
                text46.AddElement(new Paragraph("of the aforementioned specification of goods/services", FONT8));
                text46.AddElement(new Paragraph(" "));
                text46.AddElement(new Paragraph("Date this day of: ", FONT8));

                text46.AddElement(new Paragraph("  ", FONT8));
                // The run of spaces in the underlined ITALIC8 font prints as a line to sign on.
                text46.AddElement(new Paragraph("                                                     .", ITALIC8));
                text46.AddElement(new Paragraph(" Signature of authorized agent", FONT8));


                text46.VerticalAlignment = Element.ALIGN_CENTER;
                text46.Border = 0;
                invitation.AddCell(spacerCell);
                invitation.AddCell(text46);

                float[] columnWidthsInvitation = new float[] { 50f, 50f };
                invitation.SetWidths(columnWidthsInvitation);

                // This half-width, left-aligned heading introduces the trade mark representation.
                PdfPTable table21 = new PdfPTable(2);
                table21.DefaultCell.Border = 0;
                table21.WidthPercentage = 50f;
                table21.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell text54 = new PdfPCell();
                text54.AddElement(new Paragraph("54", FONT8));
                text54.VerticalAlignment = Element.ALIGN_RIGHT;

                PdfPCell text55 = new PdfPCell();
                text55.VerticalAlignment = Element.ALIGN_RIGHT;
                text55.AddElement(new Paragraph("Representation of Trade mark", FONT8));

                table21.AddCell(text54);
                table21.AddCell(text55);

                // Widths 5 and 45 give the field number one tenth of this half-width table.
                float[] columnWidths21 = new float[] { 5f, 45f };
                table21.SetWidths(columnWidths21);
                #endregion
                #region mediaTable

                // The tables were built above but reach the page only here. This sequence of Add
                // calls, not the order of construction, sets the form's top-to-bottom layout. The
                // single-space paragraphs add vertical gaps.
                document.Add(table2WithRectangle);
                Paragraph tw = new Paragraph(" ");

                document.Add(tw);

                document.Add(table4);
                document.Add(new Paragraph(" "));
                document.Add(table5);
                document.Add(table6);
                document.Add(table7);
                document.Add(table72);
                document.Add(table9);
                document.Add(table10);
                Paragraph tw1 = new Paragraph(" ");
                document.Add(tw1);
                document.Add(table10WithRectangle);
                document.Add(table11);
                document.Add(table12);
                document.Add(new Paragraph(" "));
                document.Add(table21);
                document.Add(invitation);

                // Close finishes writing the first-pass file. It must run before PdfReader opens
                // that file, because the PDF is complete only after closing.
                document.Close();
                PdfReader reader = new PdfReader(fileName3);
                FileStream fs = new FileStream(fileName4, FileMode.Create);

                // The stamper copies every page of the temporary PDF into the final file and
                // allows extra content to be drawn on each page.
                PdfStamper stamper = new PdfStamper(reader, fs);
                // iTextSharp numbers pages from 1, so the loop runs from 1 to NumberOfPages
                // inclusive.
                for (int pageNo = 1; pageNo <= reader.NumberOfPages; pageNo++)
                {
                    iTextSharp.text.Rectangle pageSize = reader.GetPageSizeWithRotation(pageNo);
                    // Under-content is drawn beneath the page's existing content, so the watermark
                    // appears behind the form rather than covering it.
                    PdfContentByte cb = stamper.GetUnderContent(pageNo);
                    // The watermark uses 60-point Helvetica-Bold in the Cp1252 encoding without
                    // embedding the font.
                    cb.SetFontAndSize(BaseFont.CreateFont("Helvetica-Bold", "Cp1252", false), 60);
                    PdfGState gs = new PdfGState();
                    // A fill opacity of 0.3 makes the grey watermark faint.
                    gs.FillOpacity = 0.3f;
                    cb.SetGState(gs);
                    cb.SetColorFill(BaseColor.GRAY);
                    cb.BeginText();
                    // The text is centred on the middle of the page and rotated 45 degrees. On A4,
                    // 595 by 842 points, that centre is at about (297.5, 421).
                    cb.ShowTextAligned(Element.ALIGN_CENTER, "CLIENT GENERATED", pageSize.Width / 2, pageSize.Height / 2, 45);
                    cb.EndText();
                }
                // Closing the stamper writes out the final file. The stamper is closed before its
                // output stream, and the reader is closed last.
                stamper.Close();
                fs.Close();
                reader.Close();
                // The temporary file is deleted only after the reader has released it.
                File.Delete(fileName3);
                // documentURL receives the local file path of the stamped PDF.
                response.documentURL = fileName4;
                response.noError = true;
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception raised inside the try ends up here, and only its message text is
                // kept.
                response.noError = false;
                response.errorMessage = ex.Message;
                response.documentURL = "";
            }
            return response;
        }


        #region Support Method(s)
        /// <summary>
        /// Builds a multi-line text block with one AppendLine per field. Name, address and
        /// countryCode always get a line. Town, zipCode, phone, fax and email are skipped only when
        /// they equal "" exactly, so a null town still produces an empty line. For example, name
        /// "A", address "B", town "", countryCode "C" and phone "1", with the rest "", gives the
        /// lines "A", "B", "C" and "Phone :1". A null object gives an empty string.
        /// </summary>
        private string AddressToString(ApplicantObject p_addressForService)
        {
            string tmpString = "";
            StringBuilder sb = new StringBuilder();
            if (p_addressForService != null)
            {
                sb.AppendLine(p_addressForService.name);
                sb.AppendLine(p_addressForService.address);
                if (p_addressForService.town != "") sb.AppendLine(p_addressForService.town);
                sb.AppendLine(p_addressForService.countryCode);
                if (p_addressForService.zipCode != "") sb.AppendLine(p_addressForService.zipCode);
                if (p_addressForService.phone != "") sb.AppendLine("Phone :" + p_addressForService.phone);
                if (p_addressForService.fax != "") sb.AppendLine("Fax :" + p_addressForService.fax);
                if (p_addressForService.email != "") sb.AppendLine("Email :" + p_addressForService.email);
            }
            tmpString += sb.ToString();
            return tmpString;
        }

        /// <summary>
        /// Parses the input once for each component using the current culture. It joins day, month
        /// and year with slashes, zero-padding the day and month: a day of 7 and a month of 3 give
        /// "07/03/" followed by the year. Any parse failure, including null input, returns an empty
        /// string.
        /// </summary>
        private string CustomizeDate(string unformattedDate)
        {
            string datum = "";
            try
            {
                datum = (DateTime.Parse(unformattedDate)).Day.ToString("D2") + "/" + (DateTime.Parse(unformattedDate)).Month.ToString("D2") + "/" + (DateTime.Parse(unformattedDate)).Year.ToString();
            }
            catch (Exception)
            {
                datum = "";
            }
            return datum;
        }
        /// <summary>
        /// Prefixes each association with ";" and then lets CleanUpValues strip the first
        /// character. For example, "A" and "B" build ";A;B", which becomes "A;B". A null or empty
        /// array builds "", which stays "".
        /// </summary>
        private string FormatAssociation(AssociationsObject[] assocList)
        {
            string association = "";
            if (assocList != null)
            {
                if (assocList.Length != 0)
                {
                    for (int i = 0; i < assocList.Length; i++)
                    {
                        association = association + ";" + assocList[i].association;
                    }
                }
            }
            return CleanUpValues(association);
        }
        /// <summary>
        /// Removes whatever character comes first, which for FormatAssociation's output is the
        /// leading separator. Null or empty input returns an empty string.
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
        /// Parses the input the same way as CustomizeDate but spells out the month through
        /// GetFullMonth: a day of 7 and a month of 3 give "07 March " followed by the year. Any
        /// parse failure returns an empty string.
        /// </summary>
        private string CustomizeToFullDate(string unformattedDate)
        {
            string dateNum1 = "";
            try
            {
                dateNum1 = (DateTime.Parse(unformattedDate)).Day.ToString("D2") + " " + GetFullMonth(DateTime.Parse(unformattedDate).Month) + " " + (DateTime.Parse(unformattedDate)).Year.ToString();
            }
            catch (Exception)
            {
                dateNum1 = "";
            }
            return dateNum1;



        }
        /// <summary>
        /// Maps 1 to 12 onto English month names regardless of culture. Any other number falls
        /// through the switch and returns an empty string.
        /// </summary>
        private string GetFullMonth(int p_month)
        {
            string tmp_month = "";
            switch (p_month)
            {
                case 1:
                    tmp_month = "January";
                    break;
                case 2:
                    tmp_month = "February";
                    break;
                case 3:
                    tmp_month = "March";
                    break;
                case 4:
                    tmp_month = "April";
                    break;
                case 5:
                    tmp_month = "May";
                    break;
                case 6:
                    tmp_month = "June";
                    break;
                case 7:
                    tmp_month = "July";
                    break;
                case 8:
                    tmp_month = "August";
                    break;
                case 9:
                    tmp_month = "September";
                    break;
                case 10:
                    tmp_month = "October";
                    break;
                case 11:
                    tmp_month = "November";
                    break;
                case 12:
                    tmp_month = "December";
                    break;
            }
            return tmp_month;
        }
        /// <summary>
        /// Always formats with exactly two decimal places, rounding as needed: 3.14159 becomes
        /// "3.14" and 2 becomes "2.00". string.Format uses the current culture's decimal separator.
        /// The catch returns the fixed fallback "0.00".
        /// </summary>
        private string DecimalFormat(double myNumber)
        {
            string reformat = "";
            try
            {
                reformat = string.Format("{0:0.00}", myNumber);
            }
            catch (Exception)
            {
                reformat = "0.00";
            }
            return reformat;
        }
        #endregion
    }
}
