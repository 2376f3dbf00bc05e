/*
 * Builds a trade mark renewal or restoration form as a PDF from one TM5RestoreRenewObject, then
 * adds one TM2 page for each transactionDetails entry and one TM6 page for each
 * rightsTransactionDetails entry. GenerateTM5PDF lays out every page as a stack of iTextSharp
 * tables and writes them to a temporary "T.pdf" file. It then reads that file back, stamps a faded
 * diagonal "CLIENT GENERATED" mark under each page into the final ".pdf", and deletes the
 * temporary file. Applicant, address and date text comes through the cm field, and the customer
 * code comes from the static GlobalVariables.userOrgPKID. Exceptions raised inside the work are
 * turned into an error message in the returned PDFGenerationResponse.
 */
using System;
using System.IO;
using iTextSharp.text.pdf;
using System.Configuration;
using iTextSharp.text;
using System.Text;

namespace TorteVik.Classes
{
    /// <summary>
    /// Holds a single PDF-building method plus private string-formatting helpers; the only state
    /// kept between calls is the cm helper object created with each instance.
    /// </summary>
    public class CreateTM5PDF
    {
        /// <summary>
        /// Returns a response whose noError and documentURL tell the caller where the finished PDF
        /// was written, or noError false with the exception message. pdfFileName is used as a bare
        /// file name under the configured folder, so two calls with the same name overwrite each
        /// other's output. The TM5 page is always written first; TM2 pages follow in array order,
        /// then TM6 pages in array order, each starting on a new page.
        /// </summary>
        public PDFGenerationResponse GenerateTM5PDF(TM5RestoreRenewObject tm5Object, string pdfFileName)
        {
            // Declared before the try so the catch can fill in the same response and reach the
            // document and stream when cleaning up.
            PDFGenerationResponse pdfResponse = new PDFGenerationResponse();
            // The A4 page keeps iTextSharp's default 36-point margins, so a table at 100 percent
            // width spans 595 - 2 × 36 = 523 points.
            Document doc = new Document(PageSize.A4);
            // Starts as null and is set only once the temporary file is created; the catch touches
            // it only when the document is open, which happens after this assignment.
            FileStream tempFile = null;

            try
            {
                // The setting is joined to the file name by plain string concatenation, so it must
                // end with a path separator when it names a folder. A missing setting reads as
                // null, which concatenation treats as empty, so the files then land relative to
                // the process's working directory.
                String path = ConfigurationManager.AppSettings["TMDocuments"];
                var pdfName = pdfFileName;
                // Writing goes to "<name>T.pdf" first because the watermark pass further down must
                // read a finished PDF while writing a different file. FileMode.Create overwrites a
                // leftover temporary file from an earlier run.
                tempFile = new FileStream(path + pdfName + "T.pdf", FileMode.Create);
                // Binds a writer to the document and the temporary stream. This has to happen
                // before doc.Open, or nothing the document receives reaches the file.
                PdfWriter.GetInstance(doc, tempFile);


                // The fonts are created once and shared by every page, including the TM2 and TM6
                // pages built in the loops. spaceFont, at 2 points, serves only for the thin blank
                // paragraphs used as vertical gaps. smallFont, at 8 points, carries most of the
                // form text.
                Font overlyHeaderSmall = new Font(Font.FontFamily.HELVETICA, 6, Font.NORMAL, BaseColor.WHITE);
                Font spaceFont = new Font(Font.FontFamily.HELVETICA, 2, Font.NORMAL);
                Font smallFont = new Font(Font.FontFamily.HELVETICA, 8, Font.NORMAL);
                Font smallBoldFont = new Font(Font.FontFamily.HELVETICA, 8, Font.BOLD);
                Font smallUnderlineFont = new Font(Font.FontFamily.HELVETICA, 8, Font.UNDERLINE);
                Font overlyHeader = new Font(Font.FontFamily.HELVETICA, 11, Font.BOLD);
                Font overlyHeaderBold = new Font(Font.FontFamily.HELVETICA, 10, Font.NORMAL);
                Font bigSmallFont = new Font(Font.FontFamily.HELVETICA, 20, Font.BOLD);
                Font bigSmallFont2 = new Font(Font.FontFamily.HELVETICA, 15, Font.BOLD);
                Font bigSmallFontBold = new Font(Font.FontFamily.HELVETICA, 8, Font.BOLD);
                Font bigSmallFontItalic = new Font(Font.FontFamily.HELVETICA, 8, Font.BOLDITALIC);
                Font bigFont = new Font(Font.FontFamily.TIMES_ROMAN, 15, Font.BOLD);
                Font bigUnderlineFont = new Font(Font.FontFamily.TIMES_ROMAN, 15, Font.BOLD);
                bigUnderlineFont.IsUnderlined();

                // doc.Add is valid only after this call. From here until doc.Close, doc.IsOpen()
                // is true, and the catch uses that to decide whether to remove the temporary file.
                doc.Open();

                // Top strip of the TM5 page: an empty wide cell pushes the form tag "TM5" into the
                // narrow right-hand column. Both cells are borderless, so only the text shows.
                PdfPTable table7 = new PdfPTable(2);
                table7.DefaultCell.Border = PdfPCell.NO_BORDER;
                table7.WidthPercentage = 100;
                table7.HorizontalAlignment = Element.ALIGN_LEFT;
                PdfPCell table7_cell1 = new PdfPCell();
                table7_cell1.Border = PdfPCell.NO_BORDER;
                table7_cell1.VerticalAlignment = PdfPCell.BOTTOM;
                table7_cell1.AddElement(new Paragraph(" ", smallFont));
                PdfPCell table7_cell2 = new PdfPCell();
                table7_cell2.Border = PdfPCell.NO_BORDER;
                table7_cell2.VerticalAlignment = PdfPCell.BOTTOM;
                table7_cell2.AddElement(new Paragraph("TM5", smallFont));
                table7.AddCell(table7_cell1);
                table7.AddCell(table7_cell2);
                // The weights are relative. On the 523-point width the blank column takes about
                // 497 points and the tag column about 26 points.
                float[] widths7 = new float[] { 95f, 5f };
                table7.SetWidths(widths7);

                // Client's reference row: a blank spacer, a bordered label cell, a bordered cell
                // holding the application number, and a trailing blank. Only the label and value
                // keep their borders, so they appear as a small boxed pair.
                PdfPTable table1 = new PdfPTable(4);
                table1.DefaultCell.Border = PdfPCell.NO_BORDER;
                table1.WidthPercentage = 100;
                table1.HorizontalAlignment = Element.ALIGN_LEFT;
                PdfPCell table1_cell1 = new PdfPCell();
                table1_cell1.Border = PdfPCell.NO_BORDER;
                table1_cell1.VerticalAlignment = PdfPCell.BOTTOM;
                table1_cell1.AddElement(new Paragraph(" ", smallFont));
                PdfPCell table1_cell4 = new PdfPCell();
                table1_cell4.VerticalAlignment = PdfPCell.BOTTOM;
                table1_cell4.AddElement(new Paragraph("Client's Reference", smallFont));
                PdfPCell table1_cell3 = new PdfPCell();
                table1_cell3.VerticalAlignment = PdfPCell.BOTTOM;
                table1_cell3.AddElement(new Paragraph(tm5Object.applicationNumber, smallFont));
                PdfPCell table1_cell2 = new PdfPCell();
                table1_cell2.Border = PdfPCell.NO_BORDER;
                table1_cell2.VerticalAlignment = PdfPCell.BOTTOM;
                table1_cell2.AddElement(new Paragraph(" ", smallFont));
                table1.AddCell(table1_cell1);
                table1.AddCell(table1_cell4);
                table1.AddCell(table1_cell3);
                table1.AddCell(table1_cell2);
                // With 100 percent of 523 points, the label box is about 52 points wide and the
                // value box about 131 points, starting about 288 points from the left margin.
                float[] widths = new float[] { 55f, 10f, 25f, 10f };
                table1.SetWidths(widths);


                // Heading block: the left cell holds the centred form title lines and the right
                // cell holds the bordered customer-code box.
                PdfPTable table2 = new PdfPTable(2);
                table2.DefaultCell.Border = PdfPCell.NO_BORDER;
                table2.WidthPercentage = 100;
                table2.HorizontalAlignment = Element.ALIGN_LEFT;
                PdfPCell table2_cell1 = new PdfPCell();
                table2_cell1.VerticalAlignment = Element.ALIGN_CENTER;
                table2_cell1.HorizontalAlignment = Element.ALIGN_CENTER;
                Paragraph paragraph1 = new Paragraph("REPUBLIC OF SOUTH AFRICA", overlyHeaderBold);
                paragraph1.Alignment = Element.ALIGN_CENTER;
                Paragraph paragraph2 = new Paragraph("TRADE MARKS ACT, 1993", overlyHeaderBold);
                paragraph2.Alignment = Element.ALIGN_CENTER;
                Paragraph paragraph3 = new Paragraph("PAYMENT (including additional fee) AND CERTIFICATE OF RENEWAL/ RESTORATION", overlyHeaderBold);
                paragraph3.Alignment = Element.ALIGN_CENTER;
                Paragraph paragraph4 = new Paragraph("Section 37-Regulations 25, 26, 27 and 30 (1)", overlyHeaderBold);
                paragraph4.Alignment = Element.ALIGN_CENTER;
                table2_cell1.AddElement(paragraph1);
                table2_cell1.AddElement(paragraph2);
                // A 2-point blank paragraph adds a hairline gap between title lines without the
                // height of a normal empty line.
                table2_cell1.AddElement(new Paragraph(" ", spaceFont));
                table2_cell1.AddElement(paragraph3);
                table2_cell1.AddElement(new Paragraph(" ", spaceFont));
                table2_cell1.AddElement(paragraph4);
                table2_cell1.AddElement(new Paragraph(" ", spaceFont));
                table2_cell1.AddElement(new Paragraph("  ", spaceFont));
                table2_cell1.Border = PdfPCell.NO_BORDER;
                PdfPCell table2_cell2 = new PdfPCell();
                // The customer-code box is held at 60 points high whatever it contains. The TM2
                // and TM6 headings use the same height, so the boxes match across pages.
                table2_cell2.FixedHeight = 60f;
                table2_cell2.AddElement(new Paragraph(" ", spaceFont));
                table2_cell2.AddElement(new Paragraph(" ", spaceFont));
                Paragraph cipcParagrah1 = new Paragraph("CIPC CUSTOMER CODE", overlyHeaderBold);
                cipcParagrah1.Alignment = Element.ALIGN_CENTER;
                table2_cell2.AddElement(cipcParagrah1);
                table2_cell2.AddElement(new Paragraph(" ", spaceFont));
                // The customer code comes from shared static state rather than from tm5Object, so
                // it reflects whatever GlobalVariables holds at the moment of the call.
                Paragraph cipcParagrah2 = new Paragraph(GlobalVariables.userOrgPKID, overlyHeader);
                cipcParagrah2.Alignment = Element.ALIGN_CENTER;
                table2_cell2.AddElement(cipcParagrah2);
                table2_cell2.AddElement(new Paragraph(" ", spaceFont));
                table2_cell2.AddElement(new Paragraph(" ", spaceFont));
                Paragraph cipcParagrahCode = new Paragraph(" ", smallFont);
                cipcParagrahCode.Alignment = Element.ALIGN_CENTER;
                table2_cell2.AddElement(cipcParagrahCode);
                table2_cell2.VerticalAlignment = Element.ALIGN_CENTER;
                table2.AddCell(table2_cell1);
                table2.AddCell(table2_cell2);
                float[] widths2 = new float[] { 55f, 45f };
                table2.SetWidths(widths2);


                // Header row of the mark details: number tags "21", "54", "51" each sit beside a
                // label. The label cells drop their bottom border so each one merges with the
                // value cell directly below it in table4.
                PdfPTable table3 = new PdfPTable(6);
                table3.DefaultCell.Border = PdfPCell.NO_BORDER;
                table3.WidthPercentage = 100;
                table3.HorizontalAlignment = Element.ALIGN_LEFT;
                PdfPCell table3_cell1 = new PdfPCell();
                table3_cell1.VerticalAlignment = Element.ALIGN_CENTER;
                table3_cell1.AddElement(new Paragraph("21", bigSmallFontBold));
                table3_cell1.GrayFill = 2f; //Grey
                PdfPCell table3_cell2 = new PdfPCell();
                table3_cell2.AddElement(new Paragraph("Registration No.", bigSmallFontBold));
                table3_cell2.BorderWidthBottom = 0f;
                table3_cell2.VerticalAlignment = Element.ALIGN_CENTER;
                PdfPCell table3_cell3 = new PdfPCell();
                table3_cell3.AddElement(new Paragraph("54", bigSmallFontBold));
                table3_cell3.VerticalAlignment = PdfPCell.BOTTOM;
                PdfPCell table3_cell4 = new PdfPCell();
                table3_cell4.AddElement(new Paragraph("Trade Mark", bigSmallFontBold));
                table3_cell4.BorderWidthBottom = 0f;
                table3_cell4.VerticalAlignment = PdfPCell.BOTTOM;
                PdfPCell table3_cell5 = new PdfPCell();
                table3_cell5.AddElement(new Paragraph("51", bigSmallFontBold));
                table3_cell5.VerticalAlignment = PdfPCell.BOTTOM;
                PdfPCell table3_cell6 = new PdfPCell();
                table3_cell6.AddElement(new Paragraph("Class", bigSmallFontBold));
                table3_cell6.BorderWidthBottom = 0f;
                table3_cell6.VerticalAlignment = PdfPCell.BOTTOM;
                table3.AddCell(table3_cell1);
                table3.AddCell(table3_cell2);
                table3.AddCell(table3_cell3);
                table3.AddCell(table3_cell4);
                table3.AddCell(table3_cell5);
                table3.AddCell(table3_cell6);
                // The weights pair up as 4 + 30 = 34, 4 + 30 = 34 and 4 + 28 = 32, which are
                // exactly table4's column weights. Each value cell therefore sits under its
                // tag-and-label pair; changing one set without the other breaks the alignment.
                float[] widths3 = new float[] { 4f, 30f, 4f, 30f, 4f, 28f };
                table3.SetWidths(widths3);


                // Value row under the header: registration number on the left, the mark itself in
                // the middle and the class on the right. The outer cells drop their top border to
                // join the header labels.
                PdfPTable table4 = new PdfPTable(3);
                table4.DefaultCell.Border = PdfPCell.NO_BORDER;
                table4.WidthPercentage = 100;
                table4.HorizontalAlignment = Element.ALIGN_LEFT;
                PdfPCell table4_cell1 = new PdfPCell();
                table4_cell1.VerticalAlignment = Element.ALIGN_CENTER;
                table4_cell1.BorderWidthTop = 0f;
                // The same applicationNumber is printed both as the client's reference above and
                // as the registration number here.
                Paragraph paragraph5 = new Paragraph(tm5Object.applicationNumber, smallFont);
                paragraph5.Alignment = Element.ALIGN_CENTER;
                table4_cell1.AddElement(paragraph5);
                PdfPCell table4_cell2 = new PdfPCell();
                // The mark cell is 110 points high in the branches that keep this cell. The
                // branches further down that replace the cell set their own height.
                table4_cell2.FixedHeight = 110f;
                table4_cell2.VerticalAlignment = Element.ALIGN_MIDDLE;
                // Chooses the middle cell's content. With displayDevice true and a drawing
                // present, either the image is shown or "MISSING PICTURE" when imageURL is empty.
                // With displayDevice true but no drawing, a padded "MISSING PICTURE" replaces the
                // cell. With displayDevice false, the mark's denomination in capitals replaces the
                // cell.
                if (tm5Object.displayDevice == true)
                {
                    if (tm5Object.drawing != null)
                    {
                        // Only the exact empty string takes the "MISSING PICTURE" branch; any
                        // other value, including a null imageURL, goes on to the image load.
                        if (tm5Object.drawing.imageURL != "")
                        {
                            PdfPTable table4_cell2_2 = new PdfPTable(1);
                            table4_cell2_2.DefaultCell.Border = Rectangle.NO_BORDER;
                            table4_cell2_2.HorizontalAlignment = Element.ALIGN_CENTER;
                            // The image is loaded from the stored URL or path while the document
                            // is open. If it cannot be read, the exception goes to the catch,
                            // which closes and deletes the temporary file and returns the message.
                            iTextSharp.text.Image tiffImage = iTextSharp.text.Image.GetInstance(tm5Object.drawing.imageURL);
                            tiffImage.Border = Rectangle.NO_BORDER;
                            int abstractWidth = tm5Object.drawing.imageWidth;
                            int abstractHeight = tm5Object.drawing.imageHeight;
                            float printWidth = 0;
                            float printHeight = 0;
                            // The stored dimensions, not the image's own pixel size, drive the
                            // scaling. If either stored value is zero or negative, both print
                            // sizes stay 0 and the image is scaled to 0 × 0 points.
                            if (abstractWidth > 0 && abstractHeight > 0)
                            {
                                // The longer side is fitted to 100 points, keeping the aspect
                                // ratio. For example, 400 x 200 gives 100 x 50 points.
                                if (abstractWidth > abstractHeight)
                                {
                                    printWidth = 100;
                                    printHeight = (100f * abstractHeight) / abstractWidth;
                                }
                                else if (abstractWidth < abstractHeight)
                                {
                                    printHeight = 100;
                                    printWidth = (100f * abstractWidth) / abstractHeight;
                                }
                                else
                                {//square
                                    printHeight = 100;
                                    printWidth = 100;
                                }
                            }
                            // Sets the printed size in points directly, replacing the image's
                            // natural size, so the longer side never exceeds the 100 points worked
                            // out above.
                            tiffImage.ScaleAbsolute(printWidth, printHeight);

                            // The scaled image is wrapped in a borderless one-cell table that is
                            // centred horizontally, and that table is placed inside the
                            // fixed-height mark cell.
                            PdfPCell table4_cell2_2_1 = new PdfPCell(tiffImage);
                            table4_cell2_2_1.Border = Rectangle.NO_BORDER;
                            table4_cell2_2.AddCell(table4_cell2_2_1);
                            table4_cell2.AddElement(table4_cell2_2);
                        }
                        else
                        {
                            // Shown when a drawing exists but has no URL. It is in 20-point bold
                            // inside the 110-point cell, so no image load is attempted.
                            Paragraph paragraph6 = new Paragraph("MISSING PICTURE", bigSmallFont);
                            paragraph6.Alignment = Element.ALIGN_CENTER;
                            table4_cell2.AddElement(paragraph6);
                        }
                    }
                    else
                    {
                        // No drawing at all: the cell is replaced by a new one that is 50 points
                        // high rather than 110. The blank paragraphs before and after pad the
                        // 20-point "MISSING PICTURE" text towards the middle.
                        table4_cell2 = new PdfPCell();
                        table4_cell2.VerticalAlignment = Element.ALIGN_MIDDLE;
                        table4_cell2.HorizontalAlignment = Element.ALIGN_CENTER;
                        table4_cell2.FixedHeight = 50f;
                        table4_cell2.AddElement(new Paragraph(" "));
                        table4_cell2.AddElement(new Paragraph(" "));
                        table4_cell2.AddElement(new Paragraph("MISSING PICTURE", bigSmallFont));
                        table4_cell2.AddElement(new Paragraph(" "));
                        table4_cell2.AddElement(new Paragraph(" "));
                    }

                }
                else
                {
                    // Word mark: the cell is replaced by a 50-point one showing the denomination
                    // in 15-point bold capitals. A null denomination throws at ToUpper, and the
                    // catch reports it as an error.
                    table4_cell2 = new PdfPCell();
                    table4_cell2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    table4_cell2.HorizontalAlignment = Element.ALIGN_CENTER;
                    table4_cell2.FixedHeight = 50f;
                    Paragraph paragraph7 = new Paragraph(tm5Object.denomination.ToUpper(), bigSmallFont2);
                    paragraph7.Alignment = Element.ALIGN_CENTER;
                    table4_cell2.AddElement(paragraph7);
                }

                // Class cell: prints internationalClassificationNumber as given, centred. Like the
                // left cell, it drops its top border to join the header row.
                PdfPCell table4_cell3 = new PdfPCell();
                table4_cell3.VerticalAlignment = Element.ALIGN_CENTER;
                table4_cell3.BorderWidthTop = 0f;
                Paragraph paragraph8 = new Paragraph(tm5Object.internationalClassificationNumber, smallFont);
                paragraph8.Alignment = Element.ALIGN_CENTER;
                table4_cell3.AddElement(paragraph8);
                table4.AddCell(table4_cell1);
                table4.AddCell(table4_cell2);
                table4.AddCell(table4_cell3);
                // These weights must stay equal to the pair sums in widths3, so that 34 : 34 : 32
                // of 523 points gives about 178, 178 and 167 points.
                float[] widths4 = new float[] { 34f, 34f, 32f };
                table4.SetWidths(widths4);

                // Proprietor section heading. Its bottom border is removed so that it and the
                // applicant lines below read as one box.
                PdfPTable table5 = new PdfPTable(1);
                table5.DefaultCell.Border = PdfPCell.NO_BORDER;
                table5.WidthPercentage = 100;
                table5.HorizontalAlignment = Element.ALIGN_LEFT;
                PdfPCell table5_cell1 = new PdfPCell();
                table5_cell1.VerticalAlignment = Element.ALIGN_CENTER;
                table5_cell1.BorderWidthBottom = 0f;
                table5_cell1.AddElement(new Paragraph("Full name and address of proprietor", bigSmallFontBold));
                table5.AddCell(table5_cell1);
                float[] widths5 = new float[] { 100f };
                table5.SetWidths(widths5);

                // Body of the proprietor box: both top and bottom borders are removed. Its sides
                // then run continuously from the heading above into the expiry heading below.
                PdfPTable table5_1 = new PdfPTable(1);
                table5_1.DefaultCell.Border = Rectangle.NO_BORDER;
                table5_1.WidthPercentage = 100;
                table5_1.HorizontalAlignment = Element.ALIGN_LEFT;
                PdfPCell table5_2_cell1 = new PdfPCell();
                table5_2_cell1.VerticalAlignment = Element.ALIGN_CENTER;
                table5_2_cell1.BorderWidthTop = 0f;
                table5_2_cell1.BorderWidthBottom = 0f;
                // Adds the text cm.ApplicantToString returns for each applicant, in array order.
                // The applicant array must not be null; a null array throws on Length and ends in
                // the catch.
                for (int i = 0; i < tm5Object.applicant.Length; i++)
                {
                    table5_2_cell1.AddElement(new Phrase(cm.ApplicantToString(tm5Object.applicant[i]), smallFont));
                }
                table5_1.AddCell(table5_2_cell1);
                float[] widths5_1 = new float[] { 100f };
                table5_1.SetWidths(widths5_1);

                // Expiry section heading, built like the proprietor heading: bordered on top and
                // sides, open at the bottom.
                PdfPTable table6 = new PdfPTable(1);
                table6.DefaultCell.Border = PdfPCell.NO_BORDER;
                table6.WidthPercentage = 100;
                table6.HorizontalAlignment = Element.ALIGN_LEFT;
                PdfPCell table6_cell1 = new PdfPCell();
                table6_cell1.VerticalAlignment = Element.ALIGN_CENTER;
                table6_cell1.BorderWidthBottom = 0f;
                table6_cell1.AddElement(new Paragraph("Date of expiration", bigSmallFontBold));
                table6.AddCell(table6_cell1);
                float[] widths6 = new float[] { 100f };
                table6.SetWidths(widths6);


                PdfPTable table6_1 = new PdfPTable(1);
                table6_1.DefaultCell.Border = Rectangle.NO_BORDER;
                table6_1.WidthPercentage = 100;
                table6_1.HorizontalAlignment = Element.ALIGN_LEFT;
                PdfPCell table6_1_cell1 = new PdfPCell();
                table6_1_cell1.VerticalAlignment = Element.ALIGN_CENTER;
                table6_1_cell1.BorderWidthTop = 0f;
                table6_1_cell1.BorderWidthBottom = 0f;
                // The expiry date is printed exactly as the string stored on tm5Object, with no
                // date parsing or reformatting.
                table6_1_cell1.AddElement(new Paragraph(tm5Object.expiryDate, smallFont));
                table6_1.AddCell(table6_1_cell1);
                float[] widths6_1 = new float[] { 100f };
                table6_1.SetWidths(widths6_1);

                // Address-for-service heading, open at the bottom to join the address text below
                // it.
                PdfPTable table8 = new PdfPTable(1);
                table8.DefaultCell.Border = PdfPCell.NO_BORDER;
                table8.WidthPercentage = 100;
                table8.HorizontalAlignment = Element.ALIGN_LEFT;
                PdfPCell table8_cell1 = new PdfPCell();
                table8_cell1.VerticalAlignment = Element.ALIGN_CENTER;
                table8_cell1.BorderWidthBottom = 0f;
                table8_cell1.AddElement(new Paragraph("Address for service", bigSmallFontBold));
                table8.AddCell(table8_cell1);
                float[] widths8 = new float[] { 100f };
                table8.SetWidths(widths8);

                PdfPTable table9 = new PdfPTable(1);
                table9.DefaultCell.Border = Rectangle.NO_BORDER;
                table9.WidthPercentage = 100;
                table9.HorizontalAlignment = Element.ALIGN_LEFT;
                PdfPCell table9_cell1 = new PdfPCell();
                table9_cell1.VerticalAlignment = Element.ALIGN_CENTER;
                table9_cell1.BorderWidthTop = 0f;
                // The address text comes from cm.AddressToString, not from this class's private
                // AddressToString. This body cell keeps its bottom border and so closes the run of
                // boxed sections that starts at the proprietor heading.
                table9_cell1.AddElement(new Phrase(cm.AddressToString(tm5Object.addressForService), smallFont));
                table9.AddCell(table9_cell1);
                float[] widths9 = new float[] { 100f };
                table9.SetWidths(widths9);

                // Payment statement row, only 59 percent of the page wide and left-aligned. With
                // weights 55 : 4, the text column gets about 288 of the table's 309 points and the
                // bordered box about 21 points.
                PdfPTable tablePaymentDetails = new PdfPTable(2);
                tablePaymentDetails.DefaultCell.Border = Rectangle.NO_BORDER;
                tablePaymentDetails.WidthPercentage = 59;
                tablePaymentDetails.HorizontalAlignment = Element.ALIGN_LEFT;
                PdfPCell tablePayment_cell1 = new PdfPCell();
                tablePayment_cell1.VerticalAlignment = Element.ALIGN_CENTER;
                tablePayment_cell1.Border = Rectangle.NO_BORDER;
                tablePayment_cell1.AddElement(new Paragraph("I/We hereby transmit the undermentioned prescribed renewal fees marked ", smallFont));
                PdfPCell tablePayment_cell2 = new PdfPCell();
                tablePayment_cell2.VerticalAlignment = Element.ALIGN_CENTER;
                tablePayment_cell2.HorizontalAlignment = Element.ALIGN_CENTER;
                // This box always holds an X; it stands as the key mark that the three fee boxes
                // below are checked against.
                tablePayment_cell2.AddElement(new Paragraph("  X", bigSmallFontBold));
                tablePaymentDetails.AddCell(tablePayment_cell1);
                tablePaymentDetails.AddCell(tablePayment_cell2);
                float[] widthstablePaymentDetails = new float[] { 55f, 4f, };
                tablePaymentDetails.SetWidths(widthstablePaymentDetails);

                // Renewal fee row: an outer two-column table with a narrow left cell holding a
                // one-cell inner table (the tick box) and a wide right cell holding the sentence.
                // The inner table is what draws the box border, because the outer cells are
                // borderless.
                PdfPTable tableRenewalFee = new PdfPTable(2);
                tableRenewalFee.DefaultCell.Border = Rectangle.NO_BORDER;
                tableRenewalFee.WidthPercentage = 100;
                tableRenewalFee.HorizontalAlignment = Element.ALIGN_LEFT;
                PdfPTable tableRenewalFee2 = new PdfPTable(1);
                tableRenewalFee2.DefaultCell.Border = Rectangle.NO_BORDER;
                tableRenewalFee2.WidthPercentage = 100;
                tableRenewalFee2.HorizontalAlignment = Element.ALIGN_LEFT;
                PdfPCell tableRefund_cell = new PdfPCell();
                tableRefund_cell.VerticalAlignment = Element.ALIGN_CENTER;
                tableRefund_cell.HorizontalAlignment = Element.ALIGN_LEFT;
                // The box gets a bold X only when feesPayable exists and renewalFees is true. A
                // missing feesPayable and a false flag both leave the box blank.
                if (tm5Object.feesPayable != null)
                {
                    if (tm5Object.feesPayable.renewalFees)
                    {
                        tableRefund_cell.AddElement(new Paragraph("  X", bigSmallFontBold));
                    }
                    else
                    {
                        tableRefund_cell.AddElement(new Paragraph("  ", smallFont));
                    }
                }
                else
                {
                    tableRefund_cell.AddElement(new Paragraph("  ", smallFont));
                }
                tableRefund_cell.Rowspan = 2;
                tableRenewalFee2.AddCell(tableRefund_cell);
                float[] widthsFee = new float[] { 4f };
                tableRenewalFee2.SetWidths(widthsFee);

                PdfPCell tableRenewal_cell_1 = new PdfPCell();
                tableRenewal_cell_1.VerticalAlignment = Element.ALIGN_CENTER;
                tableRenewal_cell_1.HorizontalAlignment = Element.ALIGN_CENTER;
                tableRenewal_cell_1.Border = Rectangle.NO_BORDER;
                tableRenewal_cell_1.AddElement(tableRenewalFee2);
                PdfPCell tableRenewal_cell_2 = new PdfPCell();
                tableRenewal_cell_2.Border = Rectangle.NO_BORDER;
                // Starts as a dotted blank for the amount, so the sentence still reads as a
                // fill-in line when no renewal fee is selected.
                String renewalAmount = "............";
                if (tm5Object.feesPayable != null)
                {
                    if (tm5Object.feesPayable.renewalFees)
                    {
                        // The estimated amount is inserted as a string after "R" with no
                        // formatting. For example, "590.00" gives "The amount of R590.00 being the
                        // renewal fee…".
                        renewalAmount = tm5Object.feesPayable.estimatedRenewalFees;
                    }
                    else
                    {
                        renewalAmount = "............";
                    }
                }
                else
                {
                    renewalAmount = "............";
                }
                tableRenewal_cell_2.AddElement(new Paragraph("  1. The amount of R" + renewalAmount + " being the renewal fee in respect of the above-mentioned trade mark.", smallFont));

                tableRenewalFee.AddCell(tableRenewal_cell_1);
                tableRenewalFee.AddCell(tableRenewal_cell_2);
                // The 5 : 95 weights give the tick-box column about 26 of the 523 points and leave
                // the rest for the sentence.
                float[] widthsRenewalFee = new float[] { 5f, 95f, };
                tableRenewalFee.SetWidths(widthsRenewalFee);

                // Additional fee row, built the same way as the renewal row but driven by the
                // additionalFees flag and estimatedAdditionalFees.
                PdfPTable tableAdditionalFee = new PdfPTable(2);
                tableAdditionalFee.DefaultCell.Border = Rectangle.NO_BORDER;
                tableAdditionalFee.WidthPercentage = 100;
                tableAdditionalFee.HorizontalAlignment = Element.ALIGN_LEFT;
                PdfPTable tableAdditionalFee2 = new PdfPTable(1);
                tableAdditionalFee2.DefaultCell.Border = Rectangle.NO_BORDER;
                tableAdditionalFee2.WidthPercentage = 100;
                tableAdditionalFee2.HorizontalAlignment = Element.ALIGN_LEFT;
                PdfPCell tableAdditional_cell = new PdfPCell();
                tableAdditional_cell.VerticalAlignment = Element.ALIGN_CENTER;
                tableAdditional_cell.HorizontalAlignment = Element.ALIGN_LEFT;
                // The X is drawn only when feesPayable is non-null and additionalFees is true;
                // otherwise the box is left blank.
                if (tm5Object.feesPayable != null)
                {
                    if (tm5Object.feesPayable.additionalFees)
                    {
                        tableAdditional_cell.AddElement(new Paragraph("  X", bigSmallFontBold));
                    }
                    else
                    {
                        tableAdditional_cell.AddElement(new Paragraph("  ", smallFont));
                    }
                }
                else
                {
                    tableAdditional_cell.AddElement(new Paragraph("  ", smallFont));
                }
                tableAdditional_cell.Rowspan = 2;
                tableAdditionalFee2.AddCell(tableAdditional_cell);
                float[] widthsFee2 = new float[] { 4f };
                tableAdditionalFee2.SetWidths(widthsFee2);

                PdfPCell tableAdditional_cell_1 = new PdfPCell();
                tableAdditional_cell_1.VerticalAlignment = Element.ALIGN_CENTER;
                tableAdditional_cell_1.HorizontalAlignment = Element.ALIGN_CENTER;
                tableAdditional_cell_1.Border = Rectangle.NO_BORDER;
                tableAdditional_cell_1.AddElement(tableAdditionalFee2);
                PdfPCell tableAdditional_cell_2 = new PdfPCell();
                tableAdditional_cell_2.Border = Rectangle.NO_BORDER;
                // Same dotted default as the renewal amount; it is replaced only when the
                // additional fee is selected.
                String additionalAmount = "............";
                if (tm5Object.feesPayable != null)
                {
                    if (tm5Object.feesPayable.additionalFees)
                    {
                        additionalAmount = tm5Object.feesPayable.estimatedAdditionalFees;
                    }
                    else
                    {
                        additionalAmount = "............";
                    }
                }
                else
                {
                    additionalAmount = "............";
                }
                // The amount string goes in verbatim after "R", so any currency formatting must
                // already be present in estimatedAdditionalFees.
                tableAdditional_cell_2.AddElement(new Paragraph("  2. The amount of R" + additionalAmount + " being the additional fee payable within six months of the date of expiration.", smallFont));

                tableAdditionalFee.AddCell(tableAdditional_cell_1);
                tableAdditionalFee.AddCell(tableAdditional_cell_2);
                float[] widthsAdditionalFee = new float[] { 5f, 95f, };
                tableAdditionalFee.SetWidths(widthsAdditionalFee);

                // Restoration fee row, built the same way as the other two fee rows but driven by
                // restorationFees and estimatedRestorationFees.
                PdfPTable tableRestorationFee = new PdfPTable(2);
                tableRestorationFee.DefaultCell.Border = Rectangle.NO_BORDER;
                tableRestorationFee.WidthPercentage = 100;
                tableRestorationFee.HorizontalAlignment = Element.ALIGN_LEFT;
                PdfPTable tableRestorationFee2 = new PdfPTable(1);
                tableRestorationFee2.DefaultCell.Border = Rectangle.NO_BORDER;
                tableRestorationFee2.WidthPercentage = 100;
                tableRestorationFee2.HorizontalAlignment = Element.ALIGN_LEFT;
                PdfPCell tableRestoration_cell = new PdfPCell();
                tableRestoration_cell.VerticalAlignment = Element.ALIGN_CENTER;
                tableRestoration_cell.HorizontalAlignment = Element.ALIGN_LEFT;
                // The three fee rows are decided independently, so any combination of boxes can be
                // marked, including none.
                if (tm5Object.feesPayable != null)
                {
                    if (tm5Object.feesPayable.restorationFees)
                    {
                        tableRestoration_cell.AddElement(new Paragraph("  X", bigSmallFontBold));
                    }
                    else
                    {
                        tableRestoration_cell.AddElement(new Paragraph("  ", smallFont));
                    }
                }
                else
                {
                    tableRestoration_cell.AddElement(new Paragraph("  ", smallFont));
                }
                tableRestoration_cell.Rowspan = 2;
                tableRestorationFee2.AddCell(tableRestoration_cell);
                float[] widthsFee3 = new float[] { 4f };
                tableRestorationFee2.SetWidths(widthsFee3);

                PdfPCell tableRestore_cell_1 = new PdfPCell();
                tableRestore_cell_1.VerticalAlignment = Element.ALIGN_CENTER;
                tableRestore_cell_1.HorizontalAlignment = Element.ALIGN_CENTER;
                tableRestore_cell_1.Border = Rectangle.NO_BORDER;
                tableRestore_cell_1.AddElement(tableRestorationFee2);
                PdfPCell tableRestore_cell_2 = new PdfPCell();
                tableRestore_cell_2.Border = Rectangle.NO_BORDER;
                String restorationAmount = "............";
                if (tm5Object.feesPayable != null)
                {
                    if (tm5Object.feesPayable.restorationFees)
                    {
                        restorationAmount = tm5Object.feesPayable.estimatedRestorationFees;
                    }
                    else
                    {
                        restorationAmount = "............";
                    }
                }
                else
                {
                    restorationAmount = "............";
                }
                // When restorationFees is false or feesPayable is null, the sentence keeps the
                // dotted placeholder in place of the amount.
                tableRestore_cell_2.AddElement(new Paragraph("  3. The amount of R" + restorationAmount + " being the additional fee payable for the restoration of the above-mentioned trade mark removed through the non-payment of the renewal fee.", smallFont));

                tableRestorationFee.AddCell(tableRestore_cell_1);
                tableRestorationFee.AddCell(tableRestore_cell_2);
                float[] widthsRestorationFee = new float[] { 5f, 95f, };
                tableRestorationFee.SetWidths(widthsRestorationFee);

                // Signature line: an empty left column takes 65 percent, so the dotted line sits
                // centred in the right 35 percent, about 183 points wide.
                PdfPTable tableSignature1 = new PdfPTable(2);
                tableSignature1.DefaultCell.Border = Rectangle.NO_BORDER;
                tableSignature1.WidthPercentage = 100;
                tableSignature1.HorizontalAlignment = Element.ALIGN_LEFT;
                PdfPCell tableSignature1_cell1 = new PdfPCell();
                tableSignature1_cell1.AddElement(new Paragraph("  ", smallFont));
                tableSignature1_cell1.Border = Rectangle.NO_BORDER;
                PdfPCell tableSignature1_cell2 = new PdfPCell();
                tableSignature1_cell2.Border = Rectangle.NO_BORDER;
                Paragraph paragraph9 = new Paragraph("...........................................................", overlyHeaderBold);
                paragraph9.Alignment = Element.ALIGN_CENTER;
                tableSignature1_cell2.AddElement(paragraph9);
                tableSignature1.AddCell(tableSignature1_cell1);
                tableSignature1.AddCell(tableSignature1_cell2);
                float[] widthsTable10 = new float[] { 65f, 35f };
                tableSignature1.SetWidths(widthsTable10);

                // Caption under the signature line, using the same 65 : 35 split so the text
                // centres under the dots.
                PdfPTable tableSignature = new PdfPTable(2);
                tableSignature.DefaultCell.Border = Rectangle.NO_BORDER;
                tableSignature.WidthPercentage = 100;
                tableSignature.HorizontalAlignment = Element.ALIGN_CENTER;
                PdfPCell tableSignature_cell1 = new PdfPCell();
                tableSignature_cell1.AddElement(new Paragraph("  ", smallFont));
                tableSignature_cell1.Border = Rectangle.NO_BORDER;
                PdfPCell tableSignature_cell2 = new PdfPCell();
                tableSignature_cell2.Border = Rectangle.NO_BORDER;
                tableSignature_cell2.HorizontalAlignment = Element.ALIGN_CENTER;
                Paragraph paragraph10 = new Paragraph("Signature of, applicant/registered proprietor or authorised agent", smallFont);
                paragraph10.Alignment = Element.ALIGN_CENTER;
                tableSignature_cell2.AddElement(paragraph10);
                tableSignature.AddCell(tableSignature_cell1);
                tableSignature.AddCell(tableSignature_cell2);
                float[] widthsTable11 = new float[] { 65f, 35f };
                tableSignature.SetWidths(widthsTable11);

                // Office-use box. It is the one table here that sets no DefaultCell border, and
                // its single cell keeps its default border, so the whole box is outlined.
                PdfPTable tableRegistrar = new PdfPTable(1);
                tableRegistrar.WidthPercentage = 100;
                tableRegistrar.HorizontalAlignment = Element.ALIGN_CENTER;
                PdfPCell tableRegistrar_cell1 = new PdfPCell();
                tableRegistrar_cell1.VerticalAlignment = Element.ALIGN_CENTER;
                tableRegistrar_cell1.HorizontalAlignment = Element.ALIGN_CENTER;
                Paragraph paragraph11 = new Paragraph("FOR OFFICE USE ONLY", bigSmallFontBold);
                paragraph11.Alignment = Element.ALIGN_CENTER;
                // The certificate text is fixed; nothing from tm5Object is filled into it.
                Paragraph paragraph12 = new Paragraph("I hereby certify in terms of section 37 of the Act that the above-mentioned trade mark has been renewed in the Trade Marks Off ice for a period of 10 years from the due date.", smallFont);
                paragraph12.Alignment = Element.ALIGN_CENTER;
                Paragraph paragraph13 = new Paragraph("Signed this      day of      20            ", smallFont);
                paragraph13.Alignment = Element.ALIGN_RIGHT;
                Paragraph paragraph14 = new Paragraph("...........................................................", smallFont);
                paragraph14.Alignment = Element.ALIGN_RIGHT;
                Chunk table20_chunk = new Chunk("          .", overlyHeaderSmall);
                Paragraph paragraph15 = new Paragraph("Registrar of Trade Marks" + table20_chunk, bigSmallFontItalic);
                paragraph15.Alignment = Element.ALIGN_RIGHT;
                tableRegistrar_cell1.AddElement(paragraph11);
                tableRegistrar_cell1.AddElement(new Paragraph(" ", spaceFont));
                tableRegistrar_cell1.AddElement(paragraph12);
                tableRegistrar_cell1.AddElement(new Paragraph(" ", spaceFont));
                tableRegistrar_cell1.AddElement(new Paragraph(" ", spaceFont));
                tableRegistrar_cell1.AddElement(new Paragraph(" ", spaceFont));
                tableRegistrar_cell1.AddElement(new Paragraph(" ", spaceFont));
                tableRegistrar_cell1.AddElement(paragraph14);
                tableRegistrar_cell1.AddElement(paragraph15);
                tableRegistrar_cell1.AddElement(new Paragraph(" ", spaceFont));
                tableRegistrar.AddCell(tableRegistrar_cell1);
                float[] widthsRegsitrar = new float[] { 100f };
                tableRegistrar.SetWidths(widthsRegsitrar);

                // Nothing built above appears on the page until it is added here, and the order of
                // these Add calls is the top-to-bottom order on the page. The spacer paragraphs
                // between tables provide the small vertical gaps.
                doc.Add(table7);
                doc.Add(table1);
                doc.Add(new Paragraph(" ", spaceFont));
                doc.Add(table2);
                doc.Add(new Paragraph(" ", spaceFont));
                doc.Add(new Paragraph(" ", spaceFont));
                doc.Add(table3);
                doc.Add(table4);
                doc.Add(table5);
                doc.Add(table5_1);
                doc.Add(table6);
                doc.Add(table6_1);
                doc.Add(table8);
                doc.Add(table9);
                doc.Add(new Paragraph(" ", spaceFont));
                doc.Add(tablePaymentDetails);
                doc.Add(new Paragraph(" ", spaceFont));
                doc.Add(tableRenewalFee);
                doc.Add(new Paragraph(" ", spaceFont));
                doc.Add(tableAdditionalFee);
                doc.Add(new Paragraph(" ", spaceFont));
                doc.Add(tableRestorationFee);
                doc.Add(new Paragraph(" ", spaceFont));
                // The date is taken from the clock at generation time, formatted as "yyyy-MM-dd"
                // and passed to cm's day and month helpers. Each page therefore shows the day the
                // PDF was made, not a date from tm5Object.
                doc.Add(new Paragraph("Dated this " + cm.GetFormattedDay(DateTime.Now.ToString("yyyy-MM-dd")) + " day of " + cm.CustomizeToFullDate(DateTime.Now.ToString("yyyy-MM-dd")), smallFont));
                doc.Add(new Paragraph(" ", spaceFont));
                doc.Add(tableSignature1);
                doc.Add(tableSignature);
                doc.Add(new Paragraph(" ", spaceFont));
                doc.Add(tableRegistrar);

                // TM2 pages are produced only when both tm2RequestToRegistrar and its
                // transactionDetails are non-null. An empty array produces no pages.
                if (tm5Object.tm2RequestToRegistrar != null)
                {
                    if (tm5Object.tm2RequestToRegistrar.transactionDetails != null)
                    {
                        for (int i = 0; i < tm5Object.tm2RequestToRegistrar.transactionDetails.Length; i++)
                        {
                            // Starts each TM2 page on a fresh page, so entry i of
                            // transactionDetails always begins at the top of its own page after
                            // the TM5 content.
                            doc.NewPage();

                            // Same top strip as the TM5 page, but tagged "TM2".
                            PdfPTable table7x = new PdfPTable(2);
                            table7x.DefaultCell.Border = PdfPCell.NO_BORDER;
                            table7x.WidthPercentage = 100;
                            table7x.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell table7_cell1x = new PdfPCell();
                            table7_cell1x.Border = PdfPCell.NO_BORDER;
                            table7_cell1x.VerticalAlignment = PdfPCell.BOTTOM;
                            table7_cell1x.AddElement(new Paragraph(" ", smallFont));
                            PdfPCell table7_cell2x = new PdfPCell();
                            table7_cell2x.Border = PdfPCell.NO_BORDER;
                            table7_cell2x.VerticalAlignment = PdfPCell.BOTTOM;
                            table7_cell2x.AddElement(new Paragraph("TM2", smallFont));
                            table7x.AddCell(table7_cell1x);
                            table7x.AddCell(table7_cell2x);
                            float[] widths7x = new float[] { 95f, 5f };
                            table7x.SetWidths(widths7x);

                            // Unlike the TM5 page, the heading table here carries the client's
                            // reference inside its left cell, in the nested table1xx, instead of
                            // as a separate row above.
                            PdfPTable table1x = new PdfPTable(2);
                            table1x.DefaultCell.Border = PdfPCell.NO_BORDER;
                            table1x.WidthPercentage = 100;
                            table1x.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPTable table1xx = new PdfPTable(4);
                            table1xx.DefaultCell.Border = PdfPCell.NO_BORDER;
                            table1xx.WidthPercentage = 100;
                            table1xx.HorizontalAlignment = Element.ALIGN_LEFT;

                            PdfPCell table1_cell1x = new PdfPCell();
                            table1_cell1x.Border = PdfPCell.NO_BORDER;
                            table1_cell1x.VerticalAlignment = PdfPCell.BOTTOM;
                            table1_cell1x.AddElement(new Paragraph(" ", spaceFont));
                            PdfPCell table1_cell2x = new PdfPCell();
                            table1_cell2x.VerticalAlignment = PdfPCell.BOTTOM;
                            table1_cell2x.AddElement(new Paragraph("Client's Reference", smallFont));
                            PdfPCell table1_cell3x = new PdfPCell();
                            table1_cell3x.VerticalAlignment = PdfPCell.BOTTOM;
                            table1_cell3x.AddElement(new Paragraph(tm5Object.applicationNumber, smallFont));
                            PdfPCell table1_cell4x = new PdfPCell();
                            table1_cell4x.Border = PdfPCell.NO_BORDER;
                            table1_cell4x.VerticalAlignment = PdfPCell.BOTTOM;
                            table1_cell4x.AddElement(new Paragraph(" ", smallFont));
                            table1xx.AddCell(table1_cell1x);
                            table1xx.AddCell(table1_cell2x);
                            table1xx.AddCell(table1_cell3x);
                            table1xx.AddCell(table1_cell4x);
                            // The reference row is split 20 : 20 : 40 : 20 within the left heading
                            // cell, not across the whole page width.
                            float[] widthsx = new float[] { 20f, 20f, 40f, 20f };
                            table1xx.SetWidths(widthsx);



                            PdfPCell table2_cell1x = new PdfPCell();
                            table2_cell1x.VerticalAlignment = Element.ALIGN_CENTER;
                            table2_cell1x.HorizontalAlignment = Element.ALIGN_CENTER;
                            Paragraph paragraph1x = new Paragraph("REPUBLIC OF SOUTH AFRICA", overlyHeaderBold);
                            paragraph1x.Alignment = Element.ALIGN_CENTER;
                            Paragraph paragraph2x = new Paragraph("TRADE MARKS ACT, 1993", overlyHeaderBold);
                            paragraph2x.Alignment = Element.ALIGN_CENTER;
                            Paragraph paragraph3x = new Paragraph("APPLICATION, NOTIFICATION OR REQUEST TO THE REGISTRAR", overlyHeaderBold);
                            paragraph3x.Alignment = Element.ALIGN_CENTER;
                            Paragraph paragraph4x = new Paragraph("Section 69 (2) - Regulation 3", overlyHeaderBold);
                            paragraph4x.Alignment = Element.ALIGN_CENTER;
                            table2_cell1x.AddElement(paragraph1x);
                            table2_cell1x.AddElement(paragraph2x);
                            table2_cell1x.AddElement(new Paragraph(" ", spaceFont));
                            table2_cell1x.AddElement(paragraph3x);
                            table2_cell1x.AddElement(paragraph4x);
                            table2_cell1x.AddElement(new Paragraph(" ", spaceFont));
                            table2_cell1x.Border = PdfPCell.NO_BORDER;
                            // The nested reference table is added after the title paragraphs, so
                            // it appears beneath the form title inside the same left cell.
                            table2_cell1x.AddElement(table1xx);

                            PdfPCell table2_cell2x = new PdfPCell();
                            // Same 60-point customer-code box as on the TM5 page, so the heading
                            // boxes line up across the form types.
                            table2_cell2x.FixedHeight = 60f;
                            table2_cell2x.AddElement(new Paragraph(" ", spaceFont));
                            table2_cell2x.AddElement(new Paragraph(" ", spaceFont));
                            Paragraph cipcParagrahx1 = new Paragraph("CIPC CUSTOMER CODE", overlyHeaderBold);
                            cipcParagrahx1.Alignment = Element.ALIGN_CENTER;
                            table2_cell2x.AddElement(cipcParagrahx1);
                            table2_cell2x.AddElement(new Paragraph(" ", spaceFont));
                            Paragraph cipcParagrahx2 = new Paragraph(GlobalVariables.userOrgPKID, overlyHeader);
                            cipcParagrahx2.Alignment = Element.ALIGN_CENTER;
                            table2_cell2x.AddElement(cipcParagrahx2);
                            table2_cell2x.AddElement(new Paragraph(" ", spaceFont));
                            table2_cell2x.AddElement(new Paragraph(" ", spaceFont));
                            Paragraph cipcParagrahxCode = new Paragraph(" ", spaceFont);
                            cipcParagrahxCode.Alignment = Element.ALIGN_CENTER;
                            table2_cell2x.AddElement(cipcParagrahxCode);
                            table2_cell2x.VerticalAlignment = Element.ALIGN_CENTER;

                            table1x.AddCell(table2_cell1x);
                            table1x.AddCell(table2_cell2x);
                            float[] widths2x = new float[] { 55f, 45f };
                            table1x.SetWidths(widths2x);


                            // Repeats the TM5 header row of number tags and labels. Its weights
                            // again add up to 34, 34 and 32, matching table4x below.
                            PdfPTable table3x = new PdfPTable(6);
                            table3x.DefaultCell.Border = PdfPCell.NO_BORDER;
                            table3x.WidthPercentage = 100;
                            table3x.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell table3_cell1x = new PdfPCell();
                            table3_cell1x.VerticalAlignment = Element.ALIGN_CENTER;
                            table3_cell1x.AddElement(new Paragraph("21", bigSmallFontBold));
                            table3_cell1x.GrayFill = 2f; //Grey
                            PdfPCell table3_cell2x = new PdfPCell();
                            table3_cell2x.AddElement(new Paragraph("Registration No.", bigSmallFontBold));
                            table3_cell2x.BorderWidthBottom = 0f;
                            table3_cell2x.VerticalAlignment = Element.ALIGN_CENTER;
                            PdfPCell table3_cell3x = new PdfPCell();
                            table3_cell3x.AddElement(new Paragraph("54", bigSmallFontBold));
                            table3_cell3x.VerticalAlignment = PdfPCell.BOTTOM;
                            PdfPCell table3_cell4x = new PdfPCell();
                            table3_cell4x.AddElement(new Paragraph("Trade Mark", bigSmallFontBold));
                            table3_cell4x.BorderWidthBottom = 0f;
                            table3_cell4x.VerticalAlignment = PdfPCell.BOTTOM;
                            PdfPCell table3_cell5x = new PdfPCell();
                            table3_cell5x.AddElement(new Paragraph("51", bigSmallFontBold));
                            table3_cell5x.VerticalAlignment = PdfPCell.BOTTOM;
                            PdfPCell table3_cell6x = new PdfPCell();
                            table3_cell6x.AddElement(new Paragraph("Class", bigSmallFontBold));
                            table3_cell6x.BorderWidthBottom = 0f;
                            table3_cell6x.VerticalAlignment = PdfPCell.BOTTOM;
                            table3x.AddCell(table3_cell1x);
                            table3x.AddCell(table3_cell2x);
                            table3x.AddCell(table3_cell3x);
                            table3x.AddCell(table3_cell4x);
                            table3x.AddCell(table3_cell5x);
                            table3x.AddCell(table3_cell6x);
                            float[] widths3x = new float[] { 4f, 30f, 4f, 30f, 4f, 28f };
                            table3x.SetWidths(widths3x);


                            PdfPTable table4x = new PdfPTable(3);
                            table4x.DefaultCell.Border = PdfPCell.NO_BORDER;
                            table4x.WidthPercentage = 100;
                            table4x.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell table4_cell1x = new PdfPCell();
                            table4_cell1x.VerticalAlignment = Element.ALIGN_CENTER;
                            table4_cell1x.BorderWidthTop = 0f;
                            Paragraph paragraph5x = new Paragraph(tm5Object.applicationNumber, smallFont);
                            paragraph5x.Alignment = Element.ALIGN_CENTER;
                            table4_cell1x.AddElement(paragraph5x);
                            PdfPCell table4_cell2x = new PdfPCell();
                            table4_cell2x.VerticalAlignment = Element.ALIGN_MIDDLE;
                            // Same three-way choice for the mark cell as on the TM5 page, but
                            // images are fitted to 160 points here instead of 100.
                            if (tm5Object.displayDevice == true)
                            {
                                if (tm5Object.drawing != null)
                                {
                                    if (tm5Object.drawing.imageURL != "")
                                    {
                                        PdfPTable table4_cell2_2 = new PdfPTable(1);
                                        table4_cell2_2.DefaultCell.Border = Rectangle.NO_BORDER;
                                        table4_cell2_2.HorizontalAlignment = Element.ALIGN_CENTER;
                                        iTextSharp.text.Image tiffImage = iTextSharp.text.Image.GetInstance(tm5Object.drawing.imageURL);
                                        tiffImage.Border = Rectangle.NO_BORDER;
                                        int abstractWidth = tm5Object.drawing.imageWidth;
                                        int abstractHeight = tm5Object.drawing.imageHeight;
                                        float printWidth = 0;
                                        float printHeight = 0;
                                        if (abstractWidth > 0 && abstractHeight > 0)
                                        {
                                            // Worked example: stored 300 wide by 600 high takes
                                            // the next branch and gives 160 × 300 / 600 = 80
                                            // points wide by 160 high. A 600 × 300 drawing here
                                            // gives 160 × 80.
                                            if (abstractWidth > abstractHeight)
                                            {
                                                printWidth = 160;
                                                printHeight = (160f * abstractHeight) / abstractWidth;
                                            }
                                            else if (abstractWidth < abstractHeight)
                                            {
                                                printHeight = 160;
                                                printWidth = (160f * abstractWidth) / abstractHeight;
                                            }
                                            else
                                            {//square
                                                printHeight = 160;
                                                printWidth = 160;
                                            }
                                        }
                                        tiffImage.ScaleAbsolute(printWidth, printHeight);

                                        PdfPCell table4_cell2_2_1 = new PdfPCell(tiffImage);
                                        table4_cell2_2_1.Border = Rectangle.NO_BORDER;
                                        table4_cell2_2.AddCell(table4_cell2_2_1);
                                        table4_cell2x.AddElement(table4_cell2_2);
                                    }
                                    else
                                    {
                                        Paragraph paragraph6x = new Paragraph("MISSING PICTURE", bigSmallFont);
                                        paragraph6x.Alignment = Element.ALIGN_CENTER;
                                        table4_cell2x.AddElement(paragraph6x);
                                    }
                                }
                                else
                                {
                                    // Without a drawing, the replacement cell here is 110 points
                                    // high, not the 50 used on the TM5 page.
                                    table4_cell2x = new PdfPCell();
                                    table4_cell2x.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table4_cell2x.HorizontalAlignment = Element.ALIGN_CENTER;
                                    table4_cell2x.FixedHeight = 110f;
                                    table4_cell2x.AddElement(new Paragraph(" "));
                                    table4_cell2x.AddElement(new Paragraph(" "));
                                    table4_cell2x.AddElement(new Paragraph("MISSING PICTURE", bigSmallFont));
                                    table4_cell2x.AddElement(new Paragraph(" "));
                                    table4_cell2x.AddElement(new Paragraph(" "));
                                }

                            }
                            else
                            {
                                // Word-mark case on TM2 pages: the denomination is shown in
                                // capitals in a 110-point cell. A null denomination throws and
                                // ends in the catch.
                                table4_cell2x = new PdfPCell();
                                table4_cell2x.VerticalAlignment = Element.ALIGN_MIDDLE;
                                table4_cell2x.HorizontalAlignment = Element.ALIGN_CENTER;
                                table4_cell2x.FixedHeight = 110f;
                                Paragraph paragraph7x = new Paragraph(tm5Object.denomination.ToUpper(), bigSmallFont2);
                                paragraph7x.Alignment = Element.ALIGN_CENTER;
                                table4_cell2x.AddElement(paragraph7x);
                            }

                            PdfPCell table4_cell3x = new PdfPCell();
                            table4_cell3x.VerticalAlignment = Element.ALIGN_CENTER;
                            table4_cell3x.BorderWidthTop = 0f;
                            Paragraph paragraph8x = new Paragraph(tm5Object.internationalClassificationNumber, smallFont);
                            paragraph8x.Alignment = Element.ALIGN_CENTER;
                            table4_cell3x.AddElement(paragraph8x);
                            table4x.AddCell(table4_cell1x);
                            table4x.AddCell(table4_cell2x);
                            table4x.AddCell(table4_cell3x);
                            float[] widths4x = new float[] { 34f, 34f, 32f };
                            table4x.SetWidths(widths4x);

                            PdfPTable table5x = new PdfPTable(1);
                            table5x.DefaultCell.Border = PdfPCell.NO_BORDER;
                            table5x.WidthPercentage = 100;
                            table5x.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell table5_cell1x = new PdfPCell();
                            table5_cell1x.VerticalAlignment = Element.ALIGN_CENTER;
                            table5_cell1x.BorderWidthBottom = 0f;
                            // Applicant heading; it opens at the bottom into the applicant list
                            // below.
                            table5_cell1x.AddElement(new Paragraph("Full name of applicant/registered proprietor/registered user", bigSmallFontBold));
                            table5x.AddCell(table5_cell1x);
                            float[] widths5x = new float[] { 100f };
                            table5x.SetWidths(widths5x);

                            PdfPTable table5_1x = new PdfPTable(1);
                            table5_1x.DefaultCell.Border = Rectangle.NO_BORDER;
                            table5_1x.WidthPercentage = 100;
                            table5_1x.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell table5_2_cell1x = new PdfPCell();
                            table5_2_cell1x.VerticalAlignment = Element.ALIGN_CENTER;
                            table5_2_cell1x.BorderWidthTop = 0f;
                            table5_2_cell1x.BorderWidthBottom = 0f;
                            // Lists the same tm5Object.applicant array as the TM5 page, so every
                            // TM2 page names the same proprietors regardless of which transaction
                            // entry it shows.
                            for (int ix = 0; ix < tm5Object.applicant.Length; ix++)
                            {
                                table5_2_cell1x.AddElement(new Phrase(cm.ApplicantToString(tm5Object.applicant[ix]), smallFont));
                            }
                            table5_1x.AddCell(table5_2_cell1x);
                            float[] widths5_1x = new float[] { 100f };
                            table5_1x.SetWidths(widths5_1x);

                            PdfPTable table5xy = new PdfPTable(1);
                            table5xy.DefaultCell.Border = PdfPCell.NO_BORDER;
                            table5xy.WidthPercentage = 100;
                            table5xy.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell table5_2_cell1xy = new PdfPCell();
                            table5_2_cell1xy.VerticalAlignment = Element.ALIGN_CENTER;
                            table5_2_cell1xy.BorderWidthBottom = 0f;
                            // Entry i's section value is inserted into the fixed sentence as it
                            // stands. This is one of the two fields, with transDescription, that
                            // differ between TM2 pages.
                            table5_2_cell1xy.AddElement(new Paragraph("In terms of section " + tm5Object.tm2RequestToRegistrar.transactionDetails[i].section + " of the Act and/or regulation of the Trade Mark Regulations, the applicant/registered proprietor/registered user (*1) hereby requests/gives notice of/applies, for the following:", smallFont));
                            table5xy.AddCell(table5_2_cell1xy);
                            float[] widths5xy = new float[] { 100f };
                            table5xy.SetWidths(widths5xy);

                            PdfPTable table6x = new PdfPTable(1);
                            table6x.DefaultCell.Border = PdfPCell.NO_BORDER;
                            table6x.WidthPercentage = 100;
                            table6x.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell table6_cell1x = new PdfPCell();
                            table6_cell1x.VerticalAlignment = Element.ALIGN_CENTER;
                            table6_cell1x.BorderWidthTop = 0f;
                            table6_cell1x.BorderWidthBottom = 0f;
                            // The transaction description for entry i is printed in the box body
                            // under the request sentence.
                            table6_cell1x.AddElement(new Paragraph(tm5Object.tm2RequestToRegistrar.transactionDetails[i].transDescription, smallFont));
                            table6x.AddCell(table6_cell1x);
                            float[] widths6x = new float[] { 100f };
                            table6x.SetWidths(widths6x);

                            PdfPTable table6x_1 = new PdfPTable(1);
                            table6x_1.DefaultCell.Border = Rectangle.NO_BORDER;
                            table6x_1.WidthPercentage = 100;
                            table6x_1.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell table6x_1_cell1 = new PdfPCell();
                            table6x_1_cell1.VerticalAlignment = Element.ALIGN_CENTER;
                            table6x_1_cell1.BorderWidthBottom = 0f;
                            // Heading for a register-entry box whose body, the next table, holds
                            // only a blank line left for hand entry.
                            table6x_1_cell1.AddElement(new Paragraph("The entry at present standing in the register is (where applicable)", smallFont));
                            table6x_1.AddCell(table6x_1_cell1);
                            float[] widths6x_1 = new float[] { 100f };
                            table6x_1.SetWidths(widths6x_1);

                            PdfPTable table6x_2 = new PdfPTable(1);
                            table6x_2.DefaultCell.Border = Rectangle.NO_BORDER;
                            table6x_2.WidthPercentage = 100;
                            table6x_2.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell table6x_2_cell1x = new PdfPCell();
                            table6x_2_cell1x.VerticalAlignment = Element.ALIGN_CENTER;
                            table6x_2_cell1x.BorderWidthTop = 0f;
                            table6x_2_cell1x.AddElement(new Paragraph(" ", smallFont));
                            table6x_2.AddCell(table6x_2_cell1x);
                            float[] widths6x_2 = new float[] { 100f };
                            table6x_2.SetWidths(widths6x_2);

                            PdfPTable table6x_3 = new PdfPTable(1);
                            table6x_3.DefaultCell.Border = Rectangle.NO_BORDER;
                            table6x_3.WidthPercentage = 100;
                            table6x_3.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell table6x_3_cell1x = new PdfPCell();
                            table6x_3_cell1x.VerticalAlignment = Element.ALIGN_CENTER;
                            table6x_3_cell1x.BorderWidthBottom = 0f;
                            // Reasons and supporting-documents sections follow the same pattern: a
                            // labelled top half open at the bottom, then a blank bottom half open
                            // at the top.
                            table6x_3_cell1x.AddElement(new Paragraph("Reasons (if any)", smallFont));
                            table6x_3.AddCell(table6x_3_cell1x);
                            float[] widths6x_3 = new float[] { 100f };
                            table6x_3.SetWidths(widths6x_3);

                            PdfPTable table6x_4 = new PdfPTable(1);
                            table6x_4.DefaultCell.Border = Rectangle.NO_BORDER;
                            table6x_4.WidthPercentage = 100;
                            table6x_4.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell table6x_4_cell1x = new PdfPCell();
                            table6x_4_cell1x.VerticalAlignment = Element.ALIGN_CENTER;
                            table6x_4_cell1x.BorderWidthTop = 0f;
                            table6x_4_cell1x.AddElement(new Paragraph(" ", smallFont));
                            table6x_4.AddCell(table6x_4_cell1x);
                            float[] widths6x_4 = new float[] { 100f };
                            table6x_4.SetWidths(widths6x_4);

                            PdfPTable table6x_5 = new PdfPTable(1);
                            table6x_5.DefaultCell.Border = Rectangle.NO_BORDER;
                            table6x_5.WidthPercentage = 100;
                            table6x_5.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell table6x_5_cell1x = new PdfPCell();
                            table6x_5_cell1x.VerticalAlignment = Element.ALIGN_CENTER;
                            table6x_5_cell1x.BorderWidthBottom = 0f;
                            table6x_5_cell1x.AddElement(new Paragraph("Documents, if any, lodged in support", smallFont));
                            table6x_5.AddCell(table6x_5_cell1x);
                            float[] widths6x_5 = new float[] { 100f };
                            table6x_5.SetWidths(widths6x_5);

                            PdfPTable table6x_6 = new PdfPTable(1);
                            table6x_6.DefaultCell.Border = Rectangle.NO_BORDER;
                            table6x_6.WidthPercentage = 100;
                            table6x_6.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell table6x_6_cell1x = new PdfPCell();
                            table6x_6_cell1x.VerticalAlignment = Element.ALIGN_CENTER;
                            table6x_6_cell1x.BorderWidthTop = 0f;
                            table6x_6_cell1x.AddElement(new Paragraph(" ", smallFont));
                            table6x_6.AddCell(table6x_6_cell1x);
                            float[] widths6x_6 = new float[] { 100f };
                            table6x_6.SetWidths(widths6x_6);

                            PdfPTable table6x_7 = new PdfPTable(1);
                            table6x_7.DefaultCell.Border = Rectangle.NO_BORDER;
                            table6x_7.WidthPercentage = 100;
                            table6x_7.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell table6x_7_cell1x = new PdfPCell();
                            table6x_7_cell1x.VerticalAlignment = Element.ALIGN_CENTER;
                            table6x_7_cell1x.BorderWidthBottom = 0f;
                            // Address for service on TM2 pages comes from tm5Object, the same
                            // address as on the TM5 page.
                            table6x_7_cell1x.AddElement(new Paragraph("Address for service", bigSmallFontBold));
                            table6x_7.AddCell(table6x_7_cell1x);
                            float[] widths6x_7 = new float[] { 100f };
                            table6x_7.SetWidths(widths6x_7);

                            PdfPTable table6x_8 = new PdfPTable(1);
                            table6x_8.DefaultCell.Border = Rectangle.NO_BORDER;
                            table6x_8.WidthPercentage = 100;
                            table6x_8.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell table6x_8_cell1x = new PdfPCell();
                            table6x_8_cell1x.VerticalAlignment = Element.ALIGN_CENTER;
                            table6x_8_cell1x.BorderWidthTop = 0f;
                            // This body cell keeps its bottom border and closes the run of joined
                            // boxes that starts at the applicant heading.
                            table6x_8_cell1x.AddElement(new Phrase(cm.AddressToString(tm5Object.addressForService), smallFont));
                            table6x_8.AddCell(table6x_8_cell1x);
                            float[] widths6x_8 = new float[] { 100f };
                            table6x_8.SetWidths(widths6x_8);


                            // The signature line and caption use the same 65 : 35 split as on the
                            // TM5 page.
                            PdfPTable tableSignature1x = new PdfPTable(2);
                            tableSignature1x.DefaultCell.Border = Rectangle.NO_BORDER;
                            tableSignature1x.WidthPercentage = 100;
                            tableSignature1x.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell tableSignature1_cell1x = new PdfPCell();
                            tableSignature1_cell1x.AddElement(new Paragraph("  ", smallFont));
                            tableSignature1_cell1x.Border = Rectangle.NO_BORDER;
                            PdfPCell tableSignature1_cell2x = new PdfPCell();
                            tableSignature1_cell2x.Border = Rectangle.NO_BORDER;
                            Paragraph paragraph9x = new Paragraph("...........................................................", overlyHeaderBold);
                            paragraph9x.Alignment = Element.ALIGN_CENTER;
                            tableSignature1_cell2x.AddElement(paragraph9x);
                            tableSignature1x.AddCell(tableSignature1_cell1x);
                            tableSignature1x.AddCell(tableSignature1_cell2x);
                            float[] widthsTable10x = new float[] { 65f, 35f };
                            tableSignature1x.SetWidths(widthsTable10x);

                            PdfPTable tableSignaturex = new PdfPTable(2);
                            tableSignaturex.DefaultCell.Border = Rectangle.NO_BORDER;
                            tableSignaturex.WidthPercentage = 100;
                            tableSignaturex.HorizontalAlignment = Element.ALIGN_CENTER;
                            PdfPCell tableSignature_cell1x = new PdfPCell();
                            tableSignature_cell1x.AddElement(new Paragraph("  ", smallFont));
                            tableSignature_cell1x.Border = Rectangle.NO_BORDER;
                            PdfPCell tableSignature_cell2x = new PdfPCell();
                            tableSignature_cell2x.Border = Rectangle.NO_BORDER;
                            tableSignature_cell2x.HorizontalAlignment = Element.ALIGN_CENTER;
                            // TM2 pages use a shorter signature caption than the TM5 page.
                            Paragraph paragraph10x = new Paragraph("Signature of applicant or authorised agent", smallFont);
                            paragraph10x.Alignment = Element.ALIGN_CENTER;
                            tableSignature_cell2x.AddElement(paragraph10x);
                            tableSignaturex.AddCell(tableSignature_cell1x);
                            tableSignaturex.AddCell(tableSignature_cell2x);
                            float[] widthsTable11x = new float[] { 65f, 35f };
                            tableSignaturex.SetWidths(widthsTable11x);

                            // Addressing box at the foot of the TM2 page, outlined by its cell's
                            // default border. The two trailing spacer paragraphs give a little
                            // room below the service note.
                            PdfPTable tableRegistrarx = new PdfPTable(1);
                            tableRegistrarx.WidthPercentage = 100;
                            tableRegistrarx.HorizontalAlignment = Element.ALIGN_CENTER;
                            PdfPCell tableRegistrar_cell1x = new PdfPCell();
                            tableRegistrar_cell1x.VerticalAlignment = Element.ALIGN_CENTER;
                            tableRegistrar_cell1x.HorizontalAlignment = Element.ALIGN_CENTER;
                            Paragraph paragraph11x = new Paragraph("To the Registrar and to:", smallFont);
                            paragraph11x.Alignment = Element.ALIGN_LEFT;
                            Paragraph paragraph12x = new Paragraph("(Copies, if so required, must be served upon all interested persons and proof of service to the satisfaction of the Registrar must be furnished.)", smallFont);
                            paragraph12x.Alignment = Element.ALIGN_LEFT;
                            tableRegistrar_cell1x.AddElement(paragraph11x);
                            tableRegistrar_cell1x.AddElement(paragraph12x);
                            tableRegistrar_cell1x.AddElement(new Paragraph(" ", spaceFont));
                            tableRegistrar_cell1x.AddElement(new Paragraph(" ", spaceFont));
                            tableRegistrarx.AddCell(tableRegistrar_cell1x);
                            float[] widthsRegsitrarx = new float[] { 100f };
                            tableRegistrarx.SetWidths(widthsRegsitrarx);

                            // Page order for each TM2 entry. There is an extra spacer after the
                            // tag strip, because there is no separate client's-reference row here
                            // as there is on the TM5 page.
                            doc.Add(table7x);
                            doc.Add(new Paragraph(" ", spaceFont));
                            doc.Add(table1x);
                            doc.Add(new Paragraph(" ", spaceFont));
                            doc.Add(new Paragraph(" ", spaceFont));
                            doc.Add(table3x);
                            doc.Add(table4x);
                            doc.Add(table5x);
                            doc.Add(table5_1x);
                            doc.Add(table5xy);
                            doc.Add(table6x);
                            doc.Add(table6x_1);
                            doc.Add(table6x_2);
                            doc.Add(table6x_3);
                            doc.Add(table6x_4);
                            doc.Add(table6x_5);
                            doc.Add(table6x_6);
                            doc.Add(table6x_7);
                            doc.Add(table6x_8);
                            doc.Add(new Paragraph(" ", spaceFont));
                            doc.Add(new Paragraph(" ", spaceFont));
                            // Each TM2 page reads the clock again; pages produced just around
                            // midnight could carry different days.
                            doc.Add(new Paragraph("Dated this " + cm.GetFormattedDay(DateTime.Now.ToString("yyyy-MM-dd")) + " day of " + cm.CustomizeToFullDate(DateTime.Now.ToString("yyyy-MM-dd")), smallFont));
                            doc.Add(new Paragraph(" ", spaceFont));
                            doc.Add(tableSignature1x);
                            doc.Add(tableSignaturex);
                            doc.Add(new Paragraph(" ", spaceFont));
                            doc.Add(tableRegistrarx);
                        }

                    }
                }
                
                // TM6 pages come after all TM2 pages and are produced only when both
                // tm6RightsTransaction and its rightsTransactionDetails are non-null.
                if (tm5Object.tm6RightsTransaction != null)
                {
                    if (tm5Object.tm6RightsTransaction.rightsTransactionDetails != null)
                    {
                        for (int i = 0; i < tm5Object.tm6RightsTransaction.rightsTransactionDetails.Length; i++)
                        {
                            // Each rights-transaction entry gets its own page, in array order.
                            doc.NewPage();

                            PdfPTable table7x = new PdfPTable(2);
                            table7x.DefaultCell.Border = PdfPCell.NO_BORDER;
                            table7x.WidthPercentage = 100;
                            table7x.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell table7_cell1x = new PdfPCell();
                            table7_cell1x.Border = PdfPCell.NO_BORDER;
                            table7_cell1x.VerticalAlignment = PdfPCell.BOTTOM;
                            table7_cell1x.AddElement(new Paragraph(" ", smallFont));
                            PdfPCell table7_cell2x = new PdfPCell();
                            table7_cell2x.Border = PdfPCell.NO_BORDER;
                            table7_cell2x.VerticalAlignment = PdfPCell.BOTTOM;
                            table7_cell2x.AddElement(new Paragraph("TM6", smallFont));
                            table7x.AddCell(table7_cell1x);
                            table7x.AddCell(table7_cell2x);
                            float[] widths7x = new float[] { 95f, 5f };
                            table7x.SetWidths(widths7x);

                            // The TM6 page goes back to the TM5-style client's-reference row above
                            // the heading, with the same 55 : 10 : 25 : 10 split.
                            PdfPTable table1x = new PdfPTable(4);
                            table1x.DefaultCell.Border = PdfPCell.NO_BORDER;
                            table1x.WidthPercentage = 100;
                            table1x.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell table1_cell1x = new PdfPCell();
                            table1_cell1x.Border = PdfPCell.NO_BORDER;
                            table1_cell1x.VerticalAlignment = PdfPCell.BOTTOM;
                            table1_cell1x.AddElement(new Paragraph(" ", smallFont));
                            PdfPCell table1_cell2x = new PdfPCell();
                            table1_cell2x.VerticalAlignment = PdfPCell.BOTTOM;
                            table1_cell2x.AddElement(new Paragraph("Client's Reference", smallFont));
                            PdfPCell table1_cell3x = new PdfPCell();
                            table1_cell3x.VerticalAlignment = PdfPCell.BOTTOM;
                            table1_cell3x.AddElement(new Paragraph(tm5Object.applicationNumber, smallFont));
                            PdfPCell table1_cell4x = new PdfPCell();
                            table1_cell4x.Border = PdfPCell.NO_BORDER;
                            table1_cell4x.VerticalAlignment = PdfPCell.BOTTOM;
                            table1_cell4x.AddElement(new Paragraph(" ", smallFont));
                            table1x.AddCell(table1_cell1x);
                            table1x.AddCell(table1_cell2x);
                            table1x.AddCell(table1_cell3x);
                            table1x.AddCell(table1_cell4x);
                            float[] widthsx = new float[] { 55f, 10f, 25f, 10f };
                            table1x.SetWidths(widthsx);


                            PdfPTable table2x = new PdfPTable(2);
                            table2x.DefaultCell.Border = PdfPCell.NO_BORDER;
                            table2x.WidthPercentage = 100;
                            table2x.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell table2_cell1x = new PdfPCell();
                            table2_cell1x.VerticalAlignment = Element.ALIGN_CENTER;
                            table2_cell1x.HorizontalAlignment = Element.ALIGN_CENTER;
                            Paragraph paragraph1x = new Paragraph("REPUBLIC OF SOUTH AFRICA", overlyHeaderBold);
                            paragraph1x.Alignment = Element.ALIGN_CENTER;
                            Paragraph paragraph2x = new Paragraph("TRADE MARKS ACT, 1993", overlyHeaderBold);
                            paragraph2x.Alignment = Element.ALIGN_CENTER;
                            // The heading describes the assignment, transmission, hypothecation or
                            // attachment form; its text is fixed.
                            Paragraph paragraph3x = new Paragraph("APPLICATION TO RECORD A TRANSACTION AFFECTING THE RIGHTS IN A TRADE MARK ASSIGNMENT, TRANSMISSION, HYPOTHECATION OR ATTACHMENT", overlyHeaderBold);
                            paragraph3x.Alignment = Element.ALIGN_CENTER;
                            Paragraph paragraph4x = new Paragraph("Section 39 (5), 40, 41 or 46-Regulations 31, 32, 33, 36, 38 and 43", overlyHeaderBold);
                            paragraph4x.Alignment = Element.ALIGN_CENTER;
                            table2_cell1x.AddElement(paragraph1x);
                            table2_cell1x.AddElement(paragraph2x);
                            table2_cell1x.AddElement(new Paragraph(" ", spaceFont));
                            table2_cell1x.AddElement(paragraph3x);
                            table2_cell1x.AddElement(paragraph4x);
                            table2_cell1x.AddElement(new Paragraph(" ", spaceFont));
                            table2_cell1x.Border = PdfPCell.NO_BORDER;
                            PdfPCell table2_cell2x = new PdfPCell();
                            table2_cell2x.FixedHeight = 60f;
                            table2_cell2x.AddElement(new Paragraph(" ", spaceFont));
                            table2_cell2x.AddElement(new Paragraph(" ", spaceFont));
                            Paragraph cipcParagrah1x = new Paragraph("CIPC CUSTOMER CODE", overlyHeaderBold);
                            cipcParagrah1x.Alignment = Element.ALIGN_CENTER;
                            table2_cell2x.AddElement(cipcParagrah1x);
                            table2_cell2x.AddElement(new Paragraph(" ", spaceFont));
                            Paragraph cipcParagrah2x = new Paragraph(GlobalVariables.userOrgPKID, overlyHeader);
                            cipcParagrah2x.Alignment = Element.ALIGN_CENTER;
                            table2_cell2x.AddElement(cipcParagrah2x);
                            table2_cell2x.AddElement(new Paragraph(" ", spaceFont));
                            table2_cell2x.AddElement(new Paragraph(" ", spaceFont));
                            Paragraph cipcParagrahCode2 = new Paragraph(" ", spaceFont);
                            cipcParagrahCode2.Alignment = Element.ALIGN_CENTER;
                            table2_cell2x.AddElement(cipcParagrahCode2);
                            table2_cell2x.VerticalAlignment = Element.ALIGN_CENTER;
                            table2x.AddCell(table2_cell1x);
                            table2x.AddCell(table2_cell2x);
                            float[] widths2x = new float[] { 55f, 45f };
                            table2x.SetWidths(widths2x);


                            PdfPTable table3x = new PdfPTable(6);
                            table3x.DefaultCell.Border = PdfPCell.NO_BORDER;
                            table3x.WidthPercentage = 100;
                            table3x.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell table3_cell1x = new PdfPCell();
                            table3_cell1x.VerticalAlignment = Element.ALIGN_CENTER;
                            table3_cell1x.AddElement(new Paragraph("21", bigSmallFontBold));
                            table3_cell1x.GrayFill = 2f; //Grey
                            PdfPCell table3_cell2x = new PdfPCell();
                            table3_cell2x.AddElement(new Paragraph("Registration No.", bigSmallFontBold));
                            table3_cell2x.BorderWidthBottom = 0f;
                            table3_cell2x.VerticalAlignment = Element.ALIGN_CENTER;
                            PdfPCell table3_cell3x = new PdfPCell();
                            table3_cell3x.AddElement(new Paragraph("54", bigSmallFontBold));
                            table3_cell3x.VerticalAlignment = PdfPCell.BOTTOM;
                            PdfPCell table3_cell4x = new PdfPCell();
                            table3_cell4x.AddElement(new Paragraph("Trade Mark", bigSmallFontBold));
                            table3_cell4x.BorderWidthBottom = 0f;
                            table3_cell4x.VerticalAlignment = PdfPCell.BOTTOM;
                            PdfPCell table3_cell5x = new PdfPCell();
                            table3_cell5x.AddElement(new Paragraph("51", bigSmallFontBold));
                            table3_cell5x.VerticalAlignment = PdfPCell.BOTTOM;
                            PdfPCell table3_cell6x = new PdfPCell();
                            table3_cell6x.AddElement(new Paragraph("Class", bigSmallFontBold));
                            table3_cell6x.BorderWidthBottom = 0f;
                            table3_cell6x.VerticalAlignment = PdfPCell.BOTTOM;
                            table3x.AddCell(table3_cell1x);
                            table3x.AddCell(table3_cell2x);
                            table3x.AddCell(table3_cell3x);
                            table3x.AddCell(table3_cell4x);
                            table3x.AddCell(table3_cell5x);
                            table3x.AddCell(table3_cell6x);
                            float[] widths3x = new float[] { 4f, 30f, 4f, 30f, 4f, 28f };
                            table3x.SetWidths(widths3x);


                            PdfPTable table4x = new PdfPTable(3);
                            table4x.DefaultCell.Border = PdfPCell.NO_BORDER;
                            table4x.WidthPercentage = 100;
                            table4x.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell table4_cell1x = new PdfPCell();
                            table4_cell1x.VerticalAlignment = Element.ALIGN_CENTER;
                            table4_cell1x.BorderWidthTop = 0f;
                            Paragraph paragraph5x = new Paragraph(tm5Object.applicationNumber, smallFont);
                            paragraph5x.Alignment = Element.ALIGN_CENTER;
                            table4_cell1x.AddElement(paragraph5x);
                            PdfPCell table4_cell2x = new PdfPCell();
                            table4_cell2x.VerticalAlignment = Element.ALIGN_MIDDLE;
                            // Same mark-cell logic as on TM2 pages: 160-point image fitting,
                            // 110-point replacement cells, and "MISSING PICTURE" when the drawing
                            // or its URL is absent.
                            if (tm5Object.displayDevice == true)
                            {
                                if (tm5Object.drawing != null)
                                {
                                    if (tm5Object.drawing.imageURL != "")
                                    {
                                        PdfPTable table4_cell2_2 = new PdfPTable(1);
                                        table4_cell2_2.DefaultCell.Border = Rectangle.NO_BORDER;
                                        table4_cell2_2.HorizontalAlignment = Element.ALIGN_CENTER;
                                        iTextSharp.text.Image tiffImage = iTextSharp.text.Image.GetInstance(tm5Object.drawing.imageURL);
                                        tiffImage.Border = Rectangle.NO_BORDER;
                                        int abstractWidth = tm5Object.drawing.imageWidth;
                                        int abstractHeight = tm5Object.drawing.imageHeight;
                                        float printWidth = 0;
                                        float printHeight = 0;
                                        if (abstractWidth > 0 && abstractHeight > 0)
                                        {
                                            if (abstractWidth > abstractHeight)
                                            {
                                                // For a wide drawing, the width is pinned to 160 and
                                                // the height follows. For example, 800 × 200 gives
                                                // 160 × 40 points.
                                                printWidth = 160;
                                                printHeight = (160f * abstractHeight) / abstractWidth;
                                            }
                                            else if (abstractWidth < abstractHeight)
                                            {
                                                printHeight = 160;
                                                printWidth = (160f * abstractWidth) / abstractHeight;
                                            }
                                            else
                                            {//square
                                                printHeight = 160;
                                                printWidth = 160;
                                            }
                                        }
                                        tiffImage.ScaleAbsolute(printWidth, printHeight);

                                        PdfPCell table4_cell2_2_1 = new PdfPCell(tiffImage);
                                        table4_cell2_2_1.Border = Rectangle.NO_BORDER;
                                        table4_cell2_2.AddCell(table4_cell2_2_1);
                                        table4_cell2x.AddElement(table4_cell2_2);
                                    }
                                    else
                                    {
                                        Paragraph paragraph6x = new Paragraph("MISSING PICTURE", bigSmallFont);
                                        paragraph6x.Alignment = Element.ALIGN_CENTER;
                                        table4_cell2x.AddElement(paragraph6x);
                                    }
                                }
                                else
                                {
                                    table4_cell2x = new PdfPCell();
                                    table4_cell2x.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table4_cell2x.HorizontalAlignment = Element.ALIGN_CENTER;
                                    table4_cell2x.FixedHeight = 110f;
                                    table4_cell2x.AddElement(new Paragraph(" "));
                                    table4_cell2x.AddElement(new Paragraph(" "));
                                    table4_cell2x.AddElement(new Paragraph("MISSING PICTURE", bigSmallFont));
                                    table4_cell2x.AddElement(new Paragraph(" "));
                                    table4_cell2x.AddElement(new Paragraph(" "));
                                }

                            }
                            else
                            {
                                table4_cell2x = new PdfPCell();
                                table4_cell2x.VerticalAlignment = Element.ALIGN_MIDDLE;
                                table4_cell2x.HorizontalAlignment = Element.ALIGN_CENTER;
                                table4_cell2x.FixedHeight = 110f;
                                Paragraph paragraph7x = new Paragraph(tm5Object.denomination.ToUpper(), bigSmallFont2);
                                paragraph7x.Alignment = Element.ALIGN_CENTER;
                                table4_cell2x.AddElement(paragraph7x);
                            }

                            PdfPCell table4_cell3x = new PdfPCell();
                            table4_cell3x.VerticalAlignment = Element.ALIGN_CENTER;
                            table4_cell3x.BorderWidthTop = 0f;
                            Paragraph paragraph8x = new Paragraph(tm5Object.internationalClassificationNumber, smallFont);
                            paragraph8x.Alignment = Element.ALIGN_CENTER;
                            table4_cell3x.AddElement(paragraph8x);
                            table4x.AddCell(table4_cell1x);
                            table4x.AddCell(table4_cell2x);
                            table4x.AddCell(table4_cell3x);
                            float[] widths4x = new float[] { 34f, 34f, 32f };
                            table4x.SetWidths(widths4x);

                            PdfPTable table5x = new PdfPTable(1);
                            table5x.DefaultCell.Border = PdfPCell.NO_BORDER;
                            table5x.WidthPercentage = 100;
                            table5x.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell table5_cell1x = new PdfPCell();
                            table5_cell1x.VerticalAlignment = Element.ALIGN_CENTER;
                            table5_cell1x.BorderWidthBottom = 0f;
                            // Assignor heading: unlike the TM2 page, the names below come from the
                            // transaction entry rather than from tm5Object.applicant.
                            table5_cell1x.AddElement(new Paragraph("Full name of existing applicant/proprietor (assignor) and business address", bigSmallFontBold));
                            table5x.AddCell(table5_cell1x);
                            float[] widths5x = new float[] { 100f };
                            table5x.SetWidths(widths5x);

                            PdfPTable table5_1x = new PdfPTable(1);
                            table5_1x.DefaultCell.Border = Rectangle.NO_BORDER;
                            table5_1x.WidthPercentage = 100;
                            table5_1x.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell table5_2_cell1x = new PdfPCell();
                            table5_2_cell1x.VerticalAlignment = Element.ALIGN_CENTER;
                            table5_2_cell1x.BorderWidthTop = 0f;
                            table5_2_cell1x.BorderWidthBottom = 0f;
                            // Lists the current applicants of entry i. A null currentApplicants
                            // array on any entry throws and ends the whole generation in the
                            // catch.
                            for (int ix = 0; ix < tm5Object.tm6RightsTransaction.rightsTransactionDetails[i].currentApplicants.Length; ix++)
                            {
                                table5_2_cell1x.AddElement(new Phrase(cm.ApplicantToString(tm5Object.tm6RightsTransaction.rightsTransactionDetails[i].currentApplicants[ix]), smallFont));
                            }
                            table5_1x.AddCell(table5_2_cell1x);
                            float[] widths5_1x = new float[] { 100f };
                            table5_1x.SetWidths(widths5_1x);

                            PdfPTable table5x_1 = new PdfPTable(1);
                            table5x_1.DefaultCell.Border = PdfPCell.NO_BORDER;
                            table5x_1.WidthPercentage = 100;
                            table5x_1.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell table5x_1_cell1 = new PdfPCell();
                            table5x_1_cell1.VerticalAlignment = Element.ALIGN_CENTER;
                            table5x_1_cell1.BorderWidthBottom = 0f;
                            table5x_1_cell1.AddElement(new Paragraph("Full name of proposed applicant/assignee and business address", bigSmallFontBold));
                            table5x_1.AddCell(table5x_1_cell1);
                            float[] widths5x_1 = new float[] { 100f };
                            table5x_1.SetWidths(widths5x_1);

                            PdfPTable table5x_2 = new PdfPTable(1);
                            table5x_2.DefaultCell.Border = Rectangle.NO_BORDER;
                            table5x_2.WidthPercentage = 100;
                            table5x_2.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell table5x_2_cell1 = new PdfPCell();
                            table5x_2_cell1.VerticalAlignment = Element.ALIGN_CENTER;
                            table5x_2_cell1.BorderWidthTop = 0f;
                            table5x_2_cell1.BorderWidthBottom = 0f;
                            // proposedApplicants is passed to cm.ApplicantToString in a single
                            // call and printed as one paragraph, rather than looped over like the
                            // current applicants.
                            table5x_2_cell1.AddElement(new Paragraph(cm.ApplicantToString(tm5Object.tm6RightsTransaction.rightsTransactionDetails[i].proposedApplicants), smallFont));
                            table5x_2.AddCell(table5x_2_cell1);
                            float[] widths5x_2 = new float[] { 100f };
                            table5x_2.SetWidths(widths5x_2);

                            PdfPTable table5x_3 = new PdfPTable(1);
                            table5x_3.DefaultCell.Border = Rectangle.NO_BORDER;
                            table5x_3.WidthPercentage = 100;
                            table5x_3.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell table5x_3_cell1 = new PdfPCell();
                            table5x_3_cell1.VerticalAlignment = Element.ALIGN_CENTER;
                            table5x_3_cell1.BorderWidthBottom = 0f;
                            // Register-entry, reasons and supporting-documents sections follow,
                            // each as a labelled top half and a blank bottom half joined by their
                            // shared border.
                            table5x_3_cell1.AddElement(new Paragraph("The entry at present standing in the register is (where applicable)", smallFont));
                            table5x_3.AddCell(table5x_3_cell1);
                            float[] widths5x_3 = new float[] { 100f };
                            table5x_3.SetWidths(widths5x_3);

                            PdfPTable table5x_4 = new PdfPTable(1);
                            table5x_4.DefaultCell.Border = Rectangle.NO_BORDER;
                            table5x_4.WidthPercentage = 100;
                            table5x_4.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell table5x_4_cell1 = new PdfPCell();
                            table5x_4_cell1.VerticalAlignment = Element.ALIGN_CENTER;
                            table5x_4_cell1.BorderWidthTop = 0f;
                            table5x_4_cell1.AddElement(new Paragraph(" ", smallFont));
                            table5x_4.AddCell(table5x_4_cell1);
                            float[] widths5x_4 = new float[] { 100f };
                            table5x_4.SetWidths(widths5x_4);

                            PdfPTable table5x_5 = new PdfPTable(1);
                            table5x_5.DefaultCell.Border = Rectangle.NO_BORDER;
                            table5x_5.WidthPercentage = 100;
                            table5x_5.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell table5x_5_cell1 = new PdfPCell();
                            table5x_5_cell1.VerticalAlignment = Element.ALIGN_CENTER;
                            table5x_5_cell1.BorderWidthBottom = 0f;
                            table5x_5_cell1.AddElement(new Paragraph("Reasons (if any)", smallFont));
                            table5x_5.AddCell(table5x_5_cell1);
                            float[] widths5x_5 = new float[] { 100f };
                            table5x_5.SetWidths(widths5x_5);

                            PdfPTable table5x_6 = new PdfPTable(1);
                            table5x_6.DefaultCell.Border = Rectangle.NO_BORDER;
                            table5x_6.WidthPercentage = 100;
                            table5x_6.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell table5x_6_cell1 = new PdfPCell();
                            table5x_6_cell1.VerticalAlignment = Element.ALIGN_CENTER;
                            table5x_6_cell1.BorderWidthTop = 0f;
                            table5x_6_cell1.AddElement(new Paragraph(" ", smallFont));
                            table5x_6.AddCell(table5x_6_cell1);
                            float[] widths5x_6 = new float[] { 100f };
                            table5x_6.SetWidths(widths5x_6);

                            PdfPTable table5x_7 = new PdfPTable(1);
                            table5x_7.DefaultCell.Border = Rectangle.NO_BORDER;
                            table5x_7.WidthPercentage = 100;
                            table5x_7.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell table5x_7_cell1 = new PdfPCell();
                            table5x_7_cell1.VerticalAlignment = Element.ALIGN_CENTER;
                            table5x_7_cell1.BorderWidthBottom = 0f;
                            table5x_7_cell1.AddElement(new Paragraph("Documents, if any, lodged in support", smallFont));
                            table5x_7.AddCell(table5x_7_cell1);
                            float[] widths5x_7 = new float[] { 100f };
                            table5x_7.SetWidths(widths5x_7);

                            PdfPTable table5x_8 = new PdfPTable(1);
                            table5x_8.DefaultCell.Border = Rectangle.NO_BORDER;
                            table5x_8.WidthPercentage = 100;
                            table5x_8.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell table5x_8_cell1 = new PdfPCell();
                            table5x_8_cell1.VerticalAlignment = Element.ALIGN_CENTER;
                            table5x_8_cell1.BorderWidthTop = 0f;
                            table5x_8_cell1.AddElement(new Paragraph(" ", smallFont));
                            table5x_8.AddCell(table5x_8_cell1);
                            float[] widths5x_8 = new float[] { 100f };
                            table5x_8.SetWidths(widths5x_8);

                            PdfPTable table5x_9 = new PdfPTable(1);
                            table5x_9.DefaultCell.Border = Rectangle.NO_BORDER;
                            table5x_9.WidthPercentage = 100;
                            table5x_9.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell table5x_9_cell1 = new PdfPCell();
                            table5x_9_cell1.VerticalAlignment = Element.ALIGN_CENTER;
                            table5x_9_cell1.BorderWidthBottom = 0f;
                            table5x_9_cell1.AddElement(new Paragraph("Address for service", bigSmallFontBold));
                            table5x_9.AddCell(table5x_9_cell1);
                            float[] widths5x_9 = new float[] { 100f };
                            table5x_9.SetWidths(widths5x_9);

                            PdfPTable table5x_10 = new PdfPTable(1);
                            table5x_10.DefaultCell.Border = Rectangle.NO_BORDER;
                            table5x_10.WidthPercentage = 100;
                            table5x_10.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell table5x_10_cell1 = new PdfPCell();
                            table5x_10_cell1.VerticalAlignment = Element.ALIGN_CENTER;
                            table5x_10_cell1.BorderWidthTop = 0f;
                            // The service address again comes from tm5Object, not from the
                            // transaction entry, so every TM6 page shows the same address.
                            table5x_10_cell1.AddElement(new Phrase(cm.AddressToString(tm5Object.addressForService), smallFont));
                            table5x_10.AddCell(table5x_10_cell1);
                            float[] widths5x_10 = new float[] { 100f };
                            table5x_10.SetWidths(widths5x_10);

                            PdfPTable tableSignature1x = new PdfPTable(2);
                            tableSignature1x.DefaultCell.Border = Rectangle.NO_BORDER;
                            tableSignature1x.WidthPercentage = 100;
                            tableSignature1x.HorizontalAlignment = Element.ALIGN_LEFT;
                            PdfPCell tableSignature1_cell1x = new PdfPCell();
                            tableSignature1_cell1x.AddElement(new Paragraph("  ", smallFont));
                            tableSignature1_cell1x.Border = Rectangle.NO_BORDER;
                            PdfPCell tableSignature1_cell2x = new PdfPCell();
                            tableSignature1_cell2x.Border = Rectangle.NO_BORDER;
                            Paragraph paragraph9x = new Paragraph("...........................................................", overlyHeaderBold);
                            paragraph9x.Alignment = Element.ALIGN_CENTER;
                            tableSignature1_cell2x.AddElement(paragraph9x);
                            tableSignature1x.AddCell(tableSignature1_cell1x);
                            tableSignature1x.AddCell(tableSignature1_cell2x);
                            float[] widthsTable10x = new float[] { 65f, 35f };
                            tableSignature1x.SetWidths(widthsTable10x);

                            PdfPTable tableSignaturex = new PdfPTable(2);
                            tableSignaturex.DefaultCell.Border = Rectangle.NO_BORDER;
                            tableSignaturex.WidthPercentage = 100;
                            tableSignaturex.HorizontalAlignment = Element.ALIGN_CENTER;
                            PdfPCell tableSignature_cell1x = new PdfPCell();
                            tableSignature_cell1x.AddElement(new Paragraph("  ", smallFont));
                            tableSignature_cell1x.Border = Rectangle.NO_BORDER;
                            PdfPCell tableSignature_cell2x = new PdfPCell();
                            tableSignature_cell2x.Border = Rectangle.NO_BORDER;
                            tableSignature_cell2x.HorizontalAlignment = Element.ALIGN_CENTER;
                            Paragraph paragraph10x = new Paragraph("Signature of applicant or authorised agent", smallFont);
                            paragraph10x.Alignment = Element.ALIGN_CENTER;
                            tableSignature_cell2x.AddElement(paragraph10x);
                            tableSignaturex.AddCell(tableSignature_cell1x);
                            tableSignaturex.AddCell(tableSignature_cell2x);
                            float[] widthsTable11x = new float[] { 65f, 35f };
                            tableSignaturex.SetWidths(widthsTable11x);

                            PdfPTable tableRegistrarx = new PdfPTable(1);
                            tableRegistrarx.WidthPercentage = 100;
                            tableRegistrarx.HorizontalAlignment = Element.ALIGN_CENTER;
                            PdfPCell tableRegistrar_cell1x = new PdfPCell();
                            tableRegistrar_cell1x.VerticalAlignment = Element.ALIGN_CENTER;
                            tableRegistrar_cell1x.HorizontalAlignment = Element.ALIGN_CENTER;
                            Paragraph paragraph11x = new Paragraph("To the Registrar and to:", smallFont);
                            paragraph11x.Alignment = Element.ALIGN_LEFT;
                            Paragraph paragraph12x = new Paragraph("(Copies, if so required, must be served upon all interested persons and proof of service to the satisfaction of the Registrar must be furnished.)", smallFont);
                            paragraph12x.Alignment = Element.ALIGN_LEFT;
                            tableRegistrar_cell1x.AddElement(paragraph11x);
                            tableRegistrar_cell1x.AddElement(paragraph12x);
                            tableRegistrar_cell1x.AddElement(new Paragraph(" ", spaceFont));
                            tableRegistrar_cell1x.AddElement(new Paragraph(" ", spaceFont));
                            tableRegistrarx.AddCell(tableRegistrar_cell1x);
                            float[] widthsRegsitrarx = new float[] { 100f };
                            tableRegistrarx.SetWidths(widthsRegsitrarx);

                            // TM6 page order mirrors the TM5 page's top: tag strip, reference row,
                            // heading, then the mark rows and the joined text boxes.
                            doc.Add(table7x);
                            doc.Add(table1x);
                            doc.Add(new Paragraph(" ", spaceFont));
                            doc.Add(table2x);
                            doc.Add(new Paragraph(" ", spaceFont));
                            doc.Add(new Paragraph(" ", spaceFont));
                            doc.Add(table3x);
                            doc.Add(table4x);
                            doc.Add(table5x);
                            doc.Add(table5_1x);
                            doc.Add(table5x_1);
                            doc.Add(table5x_2);
                            doc.Add(table5x_3);
                            doc.Add(table5x_4);
                            doc.Add(table5x_5);
                            doc.Add(table5x_6);
                            doc.Add(table5x_7);
                            doc.Add(table5x_8);
                            doc.Add(table5x_9);
                            doc.Add(table5x_10);
                            doc.Add(new Paragraph(" ", spaceFont));
                            doc.Add(new Paragraph(" ", spaceFont));
                            // The clock is read again here, formatted through the same cm helpers
                            // as on the other pages.
                            doc.Add(new Paragraph("Dated this " + cm.GetFormattedDay(DateTime.Now.ToString("yyyy-MM-dd")) + " day of " + cm.CustomizeToFullDate(DateTime.Now.ToString("yyyy-MM-dd")), smallFont));
                            doc.Add(new Paragraph(" ", spaceFont));
                            doc.Add(tableSignature1x);
                            doc.Add(tableSignaturex);
                            doc.Add(new Paragraph(" ", spaceFont));
                            doc.Add(tableRegistrarx);
                        }
                    }
                }

                //Watermark
                doc.Close();
                // doc.Close above must run first: it finishes the temporary PDF and releases the
                // writer, and only then can the file be read back here.
                PdfReader pdfReader = new PdfReader(path + pdfName + "T.pdf");
                // Create truncates an older PDF with the same name, so none of its bytes stay
                // after the newly stamped content.
                FileStream fo = new FileStream(path + pdfName + "" + ".pdf", FileMode.Create);
                // The stamper copies every page of the temporary PDF into the final file, adding
                // the watermark drawn below.
                PdfStamper pdfStamper = new PdfStamper(pdfReader, fo);
                // PdfReader numbers pages from 1, so the loop runs 1 to NumberOfPages inclusive
                // and covers the TM5, TM2 and TM6 pages alike.
                for (int j = 1; j <= pdfReader.NumberOfPages; j++)
                {
                    // The rotation-aware size is used so that the centre point is correct even on
                    // a rotated page.
                    var pageSize = pdfReader.GetPageSizeWithRotation(j);
                    // Draws on the under-content layer, so the mark sits beneath the form's text
                    // and tables instead of covering them.
                    PdfContentByte pCB = pdfStamper.GetUnderContent(j);
                    // Uses standard Helvetica Bold at 60 points with Cp1252 encoding, not
                    // embedded, which is enough for the plain ASCII watermark text.
                    pCB.SetFontAndSize(BaseFont.CreateFont("Helvetica-Bold", "Cp1252", false), 60);
                    // A fill opacity of 0.3 makes the grey text about 30 percent opaque, so the
                    // form stays readable through it.
                    var gstate = new PdfGState { FillOpacity = 0.3f };//Opacity
                    pCB.SetGState(gstate);
                    pCB.SetColorFill(BaseColor.GRAY);
                    pCB.BeginText();
                    // On an A4 page (595 × 842 points), the text is centred at (297.5, 421) and
                    // turned 45 degrees counter-clockwise.
                    pCB.ShowTextAligned(Element.ALIGN_CENTER, "CLIENT GENERATED", pageSize.Width / 2, pageSize.Height / 2, 45);//width, heigth, rotation
                    pCB.EndText();
                }
                // The stamper is closed first so the final PDF is completely written. The output
                // stream and reader are released after it, which frees the temporary file for
                // deletion.
                pdfStamper.Close();
                fo.Close();
                pdfReader.Close();
                // If the stamping above throws, the "T.pdf" file stays in the folder; a failure
                // before doc.Close() removes it in the catch.
                File.Delete(path + pdfName + "T.pdf");
                // Reports the final path built from the same folder and name, never the temporary
                // "T.pdf" one. errorMessage is left unset on success.
                pdfResponse.documentURL = path + pdfName + ".pdf";
                pdfResponse.noError = true;
            }
            catch (Exception ex)
            {
                // A failure while the document is open, such as an unreadable drawing, releases
                // and removes the temporary file, so the same application can be printed again.
                if (doc.IsOpen())
                {
                    // The stream is closed before the delete, because the open handle would keep
                    // the file in use and the delete would fail.
                    tempFile.Close();
                    File.Delete(tempFile.Name);
                }
                // On failure the caller gets noError false, the exception's message and an empty
                // documentURL, so the URL cannot be mistaken for a usable file.
                pdfResponse.noError = false;
                pdfResponse.errorMessage = ex.Message;
                pdfResponse.documentURL = "";
            }
            // Both the success and the failure path return this same response object.
            return pdfResponse;
        }

        /// <summary>
        /// Builds a multi-line address block: name, address and countryCode are always written,
        /// while town, zipCode, phone, fax and email are skipped only when they equal the empty
        /// string. A null for any of those passes the check and adds an empty line. A null argument
        /// returns "". Each line, including the last, ends with Environment.NewLine.
        /// </summary>
        private string AddressToString(ApplicantObject p_addressForService)
        {
            string results = "";
            StringBuilder myAddress = new StringBuilder();

            if (p_addressForService != null)
            {
                myAddress.AppendLine(p_addressForService.name);
                myAddress.AppendLine(p_addressForService.address);
                if (p_addressForService.town != "")
                    myAddress.AppendLine(p_addressForService.town);
                myAddress.AppendLine(p_addressForService.countryCode);
                if (p_addressForService.zipCode != "")
                    myAddress.AppendLine(p_addressForService.zipCode);
                if (p_addressForService.phone != "")
                    myAddress.AppendLine("Phone :" + p_addressForService.phone);
                if (p_addressForService.fax != "")
                    myAddress.AppendLine("Fax :" + p_addressForService.fax);
                if (p_addressForService.email != "")
                    myAddress.AppendLine("Email :" + p_addressForService.email);
            }

            // Prepending the empty results string leaves the builder's text unchanged; the method
            // returns the built block as is.
            results = results + myAddress.ToString();
            return results;
        }
        /// <summary>
        /// Reformats a parseable date string as dd/MM/yyyy with zero-padded day and month. For
        /// example, day 7 of month 11 gives "07/11/" followed by the four-digit year. Anything
        /// DateTime.Parse rejects, including null, returns "".
        /// </summary>
        private string CustomizeDate(string unformattedDate)
        {
            string results = "";
            try
            {
                // The string is parsed three times, once for each part, and all three parses read
                // the same input under the current culture.
                results = DateTime.Parse(unformattedDate).Day.ToString("D2") + "/" + DateTime.Parse(unformattedDate).Month.ToString("D2") + "/" + DateTime.Parse(unformattedDate).Year.ToString();
            }
            catch (Exception)
            {
                results = "";
            }
            return results;
        }
        /// <summary>
        /// Joins the association values with ";". For example, values A and B build ";A;B", and
        /// CleanUpValues strips the leading separator to give "A;B". A null or empty array yields
        /// "".
        /// </summary>
        private string FormatAssociation(AssociationsObject[] assocList)
        {
            string results = "";
            if (assocList != null)
            {
                if (assocList.Length != 0)
                {
                    for (int i = 0; i < assocList.Length; i++)
                    {
                        // A separator is written before every value, so the result always starts
                        // with ";" when the array has any element. CleanUpValues relies on that.
                        results = results + ";" + assocList[i].association;
                    }
                }
            }

            return CleanUpValues(results);
        }


        /// <summary>
        /// Removes the first character of any non-null, non-empty string, on the assumption that it
        /// is a leading separator. Null or empty input returns "".
        /// </summary>
        private string CleanUpValues(string unCleanValue)
        {
            string results = "";
            if (!string.IsNullOrEmpty(unCleanValue))
            {
                results = unCleanValue.Remove(0,1);
            }
            return results;
        }
        /// <summary>
        /// Turns a parseable date string into "dd MonthName yyyy". For example, day 5 of month 3
        /// gives "05 March" followed by the year. Parse failures return "".
        /// </summary>
        private string CustomizeToFullDate(string unformattedDate)
        {
            string results = "";
            try
            {
                // The month name comes from GetFullMonth rather than from culture formatting, so
                // it is always English whatever the current culture.
                results = DateTime.Parse(unformattedDate).Day.ToString("D2") + " " + GetFullMonth((DateTime.Parse(unformattedDate).Month)) + " " + DateTime.Parse(unformattedDate).Year.ToString();
            }
            catch (Exception)
            {
                results = "";
            }
            return results;
        }
        /// <summary>
        /// Maps month numbers 1 to 12 to English month names; any other number returns "".
        /// </summary>
        private string GetFullMonth(int p_month)
        {
            String results = "";
            switch (p_month)
            {
                case 1:
                    results = "January";
                    break;
                case 2:
                    results = "February";
                    break;
                case 3:
                    results = "March";
                    break;
                case 4:
                    results = "April";
                    break;
                case 5:
                    results = "May";
                    break;
                case 6:
                    results = "June";
                    break;
                case 7:
                    results = "July";
                    break;
                case 8:
                    results = "August";
                    break;
                case 9:
                    results = "September";
                    break;
                case 10:
                    results = "October";
                    break;
                case 11:
                    results = "November";
                    break;
                case 12:
                    results = "December";
                    break;
            }
            return results;
        }
        /// <summary>
        /// Formats a number with exactly two decimals, rounding as String.Format does, so 12.5
        /// gives "12.50" and 3.14159 gives "3.14". The decimal separator follows the current
        /// culture. If formatting throws, the result falls back to "0.00".
        /// </summary>
        private string DecimalFormat(double myNumber)
        {
            string results = "";
            try
            {
                results = String.Format("{0:0.00}", myNumber);
            }
            catch (Exception)
            {
                results = "0.00";
            }
            return results;
        }
        /// <summary>
        /// Created once per CreateTM5PDF instance. GenerateTM5PDF calls its ApplicantToString,
        /// AddressToString, GetFormattedDay and CustomizeToFullDate for every page it builds.
        /// </summary>
        CommonModules cm = new CommonModules();

        /// <summary>
        /// Does no setup of its own; cm is already created by its field initializer when the
        /// instance is made.
        /// </summary>
        public CreateTM5PDF()
        {

        }
    }
}
