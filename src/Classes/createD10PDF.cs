/*
 * Renders a Form D10 payment and renewal request as an A4 PDF from a D10RestoreRenewObject, then
 * stamps a translucent "CLIENT GENERATED" watermark on every page. GenerateD10PDF builds a stack
 * of borderless iTextSharp tables and writes them to a temporary "<name>T.pdf" in the configured
 * folder. It then re-reads that file through PdfStamper to produce "<name>.pdf" and deletes the
 * temporary copy. Applicant, address and date text come from the CommonModules instance, and the
 * fee lines are derived from the feesPayable array. Exceptions inside the main try block are
 * reported through the returned PDFGenerationResponse and not rethrown.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.IO;
using System.Configuration;
using System.Collections.Generic;
using System.Linq;
using System.Text;
namespace TorteVik.Classes
{
    /// <summary>
    /// Its only state is cm, so one instance can produce several documents in turn; each call
    /// creates its own Document, streams and file names.
    /// </summary>
    public class CreateD10PDF
    {
        /// <summary>
        /// GenerateD10PDF calls cm.AddressToString and cm.CustomizeToFullDate, not the private
        /// methods of the same names further down, so editing those private methods does not change
        /// the generated form.
        /// </summary>
        CommonModules cm = new CommonModules();

        /// <summary>
        /// pdfFileName is a bare name without extension, because "T.pdf" and ".pdf" are appended to
        /// it. On success the response carries noError true and the full path of the watermarked
        /// file. If anything in the try block throws, it carries noError false, the exception
        /// message and an empty documentURL. The method returns normally in both cases, so callers
        /// must check noError.
        /// </summary>
        public PDFGenerationResponse GenerateD10PDF(D10RestoreRenewObject d10Object, string pdfFileName)
        {
            PDFGenerationResponse myResponse = new PDFGenerationResponse();
            // The document must be attached to a writer and opened before any table or paragraph
            // is added to it.
            Document myDoccument = new Document(PageSize.A4);
            try
            {
                // If the DSDocuments key is missing this is null, and C# string concatenation
                // treats null as empty, so the files are then written relative to the process's
                // current directory.
                string filePath = ConfigurationManager.AppSettings["DSDocuments"];
                
                string filePath2 = pdfFileName;
                // The output path is the configured folder and the file name joined with no
                // separator, so the "DSDocuments" setting has to end with a path separator. This
                // first pass writes a temporary file with a "T" suffix. The watermark pass below
                // reads it back and writes the final "<name>.pdf".
                PdfWriter.GetInstance(myDoccument, new FileStream(filePath + filePath2 + "T.pdf", FileMode.Create));
                //Font defenitions                
                Font font7 = new Font(Font.FontFamily.HELVETICA, 6, Font.NORMAL, BaseColor.WHITE);
                Font font8 = new Font(Font.FontFamily.HELVETICA, 6, Font.NORMAL);
                Font font9 = new Font(Font.FontFamily.HELVETICA, 8, Font.NORMAL);
                Font font10 = new Font(Font.FontFamily.HELVETICA, 8, Font.BOLD);
                Font font11 = new Font(Font.FontFamily.HELVETICA, 8, Font.UNDERLINE);
                Font headerFont = new Font(Font.FontFamily.HELVETICA, 11, Font.BOLD);
                Font font12 = new Font(Font.FontFamily.HELVETICA, 10, Font.NORMAL);

                Font headerFont2 = new Font(Font.FontFamily.HELVETICA, 20, Font.BOLD);
                Font headerFont3 = new Font(Font.FontFamily.HELVETICA, 15, Font.BOLD);
                Font largefont = new Font(Font.FontFamily.HELVETICA, 8, Font.BOLD);
                Font largefontwithlining = new Font(Font.FontFamily.HELVETICA, 8, Font.BOLDITALIC);

                Font header1Font = new Font(Font.FontFamily.TIMES_ROMAN, 15, Font.BOLD);
                Font header2Font = new Font(Font.FontFamily.TIMES_ROMAN, 15, Font.BOLD);
                header2Font.IsUnderlined();


                // Every Add call below requires an open document, and iTextSharp throws if content
                // is added before Open.
                myDoccument.Open();
                // Top banner with a blank left cell and the "Form D10" label. SetWidths takes
                // relative values, so {90, 10} gives the label the rightmost tenth of the full
                // page width.
                PdfPTable outTable = new PdfPTable(2);
                outTable.DefaultCell.Border = PdfPCell.NO_BORDER;
                outTable.WidthPercentage = 100;
                outTable.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                PdfPCell inCell111 = new PdfPCell();
                inCell111.Border = PdfPCell.NO_BORDER;
                inCell111.VerticalAlignment = PdfPCell.ALIGN_BOTTOM;
                inCell111.AddElement(new Paragraph(" ", font9));
                PdfPCell inCell222 = new PdfPCell();
                inCell222.Border = PdfPCell.NO_BORDER;
                inCell222.VerticalAlignment = PdfPCell.ALIGN_BOTTOM;
                inCell222.AddElement(new Paragraph("Form D10", largefont));
                outTable.AddCell(inCell111);
                outTable.AddCell(inCell222);
                float[] widths = new float[] { 90f, 10f };
                outTable.SetWidths(widths);

                // Title block: the legal headings sit in the middle of three near-equal columns
                // (33/33/34), and the blank side cells keep the heading text within the middle
                // third of the page.
                PdfPTable tblOut2 = new PdfPTable(3);
                tblOut2.DefaultCell.Border = PdfPCell.NO_BORDER;
                tblOut2.WidthPercentage = 100;
                tblOut2.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                PdfPCell cellOut21 = new PdfPCell();
                cellOut21.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                cellOut21.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                cellOut21.AddElement(new Paragraph(" ", font8));
                cellOut21.Border = PdfPCell.NO_BORDER;
                PdfPCell cellOut22 = new PdfPCell();
                cellOut22.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                cellOut22.HorizontalAlignment = PdfPCell.ALIGN_CENTER;

                Paragraph pOut22a = new Paragraph("REPUBLIC OF SOUTH AFRICA", font12);
                // Cells filled through AddElement are in composite mode, where the cell's
                // HorizontalAlignment is not applied to added paragraphs, so each paragraph's own
                // Alignment is what centres the text.
                pOut22a.Alignment = PdfPCell.ALIGN_CENTER;
                Paragraph pOut22aa = new Paragraph("DESIGNS ACT, 1993", font12);
                pOut22aa.Alignment = PdfPCell.ALIGN_CENTER;
                Paragraph pOut22b = new Paragraph("Payment and certificate of renewal (including a request for extension)", largefont);
                pOut22b.Alignment = PdfPCell.ALIGN_CENTER;
                Paragraph pOut22c = new Paragraph("(Section 22 - Regulation 34)", font12);
                pOut22c.Alignment = PdfPCell.ALIGN_CENTER;

                cellOut22.AddElement(pOut22a);
                cellOut22.AddElement(pOut22aa);
                // Single-space paragraphs act as vertical spacers between the heading lines inside
                // the cell.
                cellOut22.AddElement(new Paragraph(" ", font8));
                cellOut22.AddElement(pOut22b);
                cellOut22.AddElement(new Paragraph(" ", font8));
                cellOut22.AddElement(pOut22c);
                cellOut22.AddElement(new Paragraph(" ", font8));
                cellOut22.AddElement(new Paragraph("  ", font8));
                cellOut22.Border = PdfPCell.NO_BORDER;

                PdfPCell cellOut23 = new PdfPCell();
                cellOut23.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                cellOut23.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                cellOut23.AddElement(new Paragraph(" ", font8));
                cellOut23.Border = PdfPCell.NO_BORDER;
                tblOut2.AddCell(cellOut21);
                tblOut2.AddCell(cellOut22);
                tblOut2.AddCell(cellOut23);
                float[] widths2 = new float[] { 33f, 33f, 34f };
                tblOut2.SetWidths(widths2);

                // Column captions for the value row that follows. Each caption cell drops its
                // bottom border so that it visually joins the matching group of cells in tblOut4
                // directly beneath it.
                PdfPTable tblOut3 = new PdfPTable(3);
                tblOut3.DefaultCell.Border = PdfPCell.NO_BORDER;
                tblOut3.WidthPercentage = 100;
                tblOut3.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                PdfPCell cellOut31 = new PdfPCell();
                cellOut31.AddElement(new Paragraph("Official application No.", font9));
                cellOut31.BorderWidthBottom = 0f;
                cellOut31.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                PdfPCell cellOut32 = new PdfPCell();
                cellOut32.AddElement(new Paragraph("Renewal date", font9));
                cellOut32.BorderWidthBottom = 0f;
                cellOut32.VerticalAlignment = PdfPCell.ALIGN_BOTTOM;
                PdfPCell cellOut33 = new PdfPCell();
                cellOut33.AddElement(new Paragraph("Applicant’s or agent’s reference", font9));
                cellOut33.BorderWidthBottom = 0f;
                cellOut33.VerticalAlignment = PdfPCell.ALIGN_BOTTOM;
                tblOut3.AddCell(cellOut31);
                tblOut3.AddCell(cellOut32);
                tblOut3.AddCell(cellOut33);
                float[] widths3 = new float[] { 33f, 33f, 34f };
                tblOut3.SetWidths(widths3);

                // Value row under the captions, alternating narrow shaded code cells with value
                // cells. The widths 5+5+23 = 33, 5+28 = 33 and 5+29 = 34 line up with the 33/33/34
                // captions above, so each caption spans exactly its code-and-value group. Changing
                // the widths of one table without the other misaligns the two rows.
                PdfPTable tblOut4 = new PdfPTable(7);
                tblOut4.DefaultCell.Border = PdfPCell.NO_BORDER;
                tblOut4.WidthPercentage = 100;
                tblOut4.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                PdfPCell cellOut41 = new PdfPCell();
                cellOut41.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                cellOut41.AddElement(new Paragraph("21", font9));
                cellOut41.GrayFill = 2f;
                PdfPCell cellOut42 = new PdfPCell();
                cellOut42.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                cellOut42.AddElement(new Paragraph("01", font9));
                cellOut42.GrayFill = 2f;
                PdfPCell cellOut43 = new PdfPCell();
                cellOut43.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                // The application number is printed exactly as supplied in d10Object, centred in
                // its cell.
                Paragraph pOut33 = new Paragraph(d10Object.applicationNumber, font9);
                pOut33.Alignment = PdfPCell.ALIGN_CENTER;
                cellOut43.AddElement(pOut33);
                PdfPCell cellOut44 = new PdfPCell();
                cellOut44.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                cellOut44.AddElement(new Paragraph("22", font9));
                cellOut44.GrayFill = 2f;
                PdfPCell cellOut45 = new PdfPCell();
                cellOut45.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                // The renewal date shown is the generation date taken from the server clock and
                // formatted year-month-day; it is not read from d10Object.
                Paragraph pOut44 = new Paragraph(DateTime.Now.ToString("yyyy-MM-dd"), font9);
                pOut44.Alignment = PdfPCell.ALIGN_CENTER;
                cellOut45.AddElement(pOut44);

                PdfPCell cellOut46 = new PdfPCell();
                cellOut46.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                cellOut46.AddElement(new Paragraph("43", font9));
                cellOut46.GrayFill = 2f;
                PdfPCell cellOut47 = new PdfPCell();
                cellOut47.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                Paragraph pOut46 = new Paragraph(d10Object.uniqueReference, font9);
                pOut46.Alignment = PdfPCell.ALIGN_CENTER;
                cellOut47.AddElement(pOut46);
                tblOut4.AddCell(cellOut41);
                tblOut4.AddCell(cellOut42);
                tblOut4.AddCell(cellOut43);
                tblOut4.AddCell(cellOut44);
                tblOut4.AddCell(cellOut45);
                tblOut4.AddCell(cellOut46);
                tblOut4.AddCell(cellOut47);
                float[] widths4 = new float[] { 5f, 5f, 23f, 5f, 28f, 5f, 29f };
                tblOut4.SetWidths(widths4);

                // Caption box at 38% of the page width above the proprietor row. With a single
                // column the relative width value does not matter, because the one column always
                // fills the whole table.
                PdfPTable tblOut5 = new PdfPTable(1);
                tblOut5.DefaultCell.Border = PdfPCell.NO_BORDER;
                tblOut5.WidthPercentage = 38;
                tblOut5.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                PdfPCell inCell66 = new PdfPCell();
                inCell66.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                inCell66.AddElement(new Paragraph("Full name and address of proprietor", font9));
                tblOut5.AddCell(inCell66);
                float[] widths5 = new float[] { 38f };
                tblOut5.SetWidths(widths5);

                PdfPTable tblOut6 = new PdfPTable(2);
                tblOut6.DefaultCell.Border = PdfPCell.NO_BORDER;
                tblOut6.WidthPercentage = 100;
                tblOut6.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                PdfPCell cellOut61 = new PdfPCell();
                cellOut61.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                cellOut61.AddElement(new Paragraph("71", font9));
                cellOut61.GrayFill = 2f;
                PdfPCell cellOut62 = new PdfPCell();
                cellOut62.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                // Each applicant is converted by CommonModules and added as its own Phrase to one
                // cell, so several proprietors stack inside the same box. A null applicant array
                // throws here, and the call then ends in the catch with noError false.
                for (int x = 0; x < d10Object.applicant.Length; x++)
                {
                    cellOut62.AddElement(new Phrase(cm.ApplicantToString(d10Object.applicant[x]), font9));
                }
                tblOut6.AddCell(cellOut61);
                tblOut6.AddCell(cellOut62);

                float[] widths6 = new float[] { 5f, 95f };
                tblOut6.SetWidths(widths6);

                

                // The address-for-service section repeats the caption-box and code-row layout of
                // the proprietor section, using the same 38% caption width and 5/95 row split.
                PdfPTable tblOut5b = new PdfPTable(1);
                tblOut5b.DefaultCell.Border = PdfPCell.NO_BORDER;
                tblOut5b.WidthPercentage = 38;
                tblOut5b.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                PdfPCell inCell66b = new PdfPCell();
                inCell66b.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                inCell66b.AddElement(new Paragraph("Address for service", font9));
                tblOut5b.AddCell(inCell66b);
                float[] widths5b = new float[] { 38f };
                tblOut5b.SetWidths(widths5b);

                PdfPTable tblOut6b = new PdfPTable(2);
                tblOut6b.DefaultCell.Border = PdfPCell.NO_BORDER;
                tblOut6b.WidthPercentage = 100;
                tblOut6b.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                PdfPCell cellOut61b = new PdfPCell();
                cellOut61b.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                cellOut61b.AddElement(new Paragraph("74", font9));
                cellOut61b.GrayFill = 2f;
                PdfPCell cellOut62b = new PdfPCell();
                cellOut62b.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                // addressForService is handed to CommonModules unchanged, so how a null address
                // appears is decided there.
                cellOut62b.AddElement(new Phrase(cm.AddressToString(d10Object.addressForService), font9));
                tblOut6b.AddCell(cellOut61b);
                tblOut6b.AddCell(cellOut62b);

                float[] widths6b = new float[] { 5f, 95f };
                tblOut6b.SetWidths(widths6b);


                // Instruction line followed by a box that always prints "X", whatever the fee data
                // are. Within the 59% table, the widths {55, 4} give the box about 4/59 of the
                // table width.
                PdfPTable tblOut7 = new PdfPTable(2);
                tblOut7.DefaultCell.Border = PdfPCell.NO_BORDER;
                tblOut7.WidthPercentage = 59;
                tblOut7.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                PdfPCell cellOut71 = new PdfPCell();
                cellOut71.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                cellOut71.Border = PdfPCell.NO_BORDER;
                cellOut71.AddElement(new Paragraph("I forward herewith the under-mentioned amounts marked ", font9));
                PdfPCell cellOut72 = new PdfPCell();
                cellOut72.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                cellOut72.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                cellOut72.AddElement(new Paragraph("  X", largefont));
                tblOut7.AddCell(cellOut71);
                tblOut7.AddCell(cellOut72);

                float[] widths7 = new float[] { 55f, 4f };
                tblOut7.SetWidths(widths7);


                PdfPTable tblOut8 = new PdfPTable(2);
                tblOut8.DefaultCell.Border = PdfPCell.NO_BORDER;
                tblOut8.WidthPercentage = 100;
                tblOut8.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                PdfPCell cellOut81 = new PdfPCell();
                cellOut81.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                cellOut81.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                // Item 1's box is marked from the first fee entry only. A null feesPayable leaves
                // it blank. An empty array throws IndexOutOfRangeException at index 0, so the
                // whole call ends in the catch rather than printing a blank box.
                if (d10Object.feesPayable != null )
                {
                    if(d10Object.feesPayable[0].renewalFees == true)
                    {
                        cellOut81.AddElement(new Paragraph("  X", largefont));
                    }
                    else {
                        cellOut81.AddElement(new Paragraph("  ", font9));
                    }
                }
                else
                {
                    cellOut81.AddElement(new Paragraph("  ", font9));
                }

                PdfPCell cellOut82 = new PdfPCell();
                cellOut82.Border = PdfPCell.NO_BORDER;
                // The dotted placeholders stay in the printed sentence unless at least one renewal
                // entry is found. year2 counts the renewal entries and amount2 sums their fees.
                string year = "......";
                int year2 = 0;
                string amount = "............";
                int amount2 = 0;

                if (d10Object.feesPayable != null)
                {
                    //Loop through pyament breakdown
                    Boolean setFees = false;
                    // Every entry flagged as a renewal adds its fee and one year. Example: flags
                    // true, false, true with fees "1200", ignored, "1300" give amount "2500" and
                    // year "2". Fees must be whole-number strings that int.Parse accepts;
                    // "1200.50", an empty string or null throws, and the catch then fails the
                    // whole document.
                    for (int ii = 0; ii< d10Object.feesPayable.Length;ii++)
                    {
                        //Check Payment Type
                        if(d10Object.feesPayable[ii].renewalFees == true)
                        {
                            amount2 += int.Parse(d10Object.feesPayable[ii].estimatedRenewalFees);
                            year2 += 1;
                            setFees = true;
                        }
                    }

                    // setFees stays false when no entry is a renewal, so the dotted
                    // placeholders for amount and year are kept.
                    if(setFees == true)
                    {
                        amount = amount2.ToString();
                        year = year2.ToString();
                    }


                }
                else {
                    amount = "............";
                }

                
                // The amount follows a literal "R" prefix and is the integer sum's ToString, so it
                // prints with no decimals or thousands separators.
                cellOut82.AddElement(new Paragraph("  1. The amount of R" + amount + " in respect of a renewal fee is hereby paid to keep the above patent in force for another period of " + year + " year(s) with effect from the above-mentioned renewal date.", font9));

                tblOut8.AddCell(cellOut81);
                tblOut8.AddCell(cellOut82);
                float[] widths8 = new float[] { 5f, 95f };
                tblOut8.SetWidths(widths8);
                
                // Item 2 (extension) never uses input data: its box is blank, and amount3 and the
                // month count stay dotted placeholders to be filled in by hand.
                PdfPTable tblOut9 = new PdfPTable(2);
                tblOut9.DefaultCell.Border = PdfPCell.NO_BORDER;
                tblOut9.WidthPercentage = 100;
                tblOut9.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                PdfPCell cellOut91 = new PdfPCell();
                cellOut91.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                cellOut91.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                cellOut91.AddElement(new Paragraph(" ", font9));
                PdfPCell cellOut92 = new PdfPCell();
                cellOut92.Border = PdfPCell.NO_BORDER;
                string amount3 = "............";
                cellOut92.AddElement(new Paragraph("  2. The amount of R" + amount3 + " is hereby paid and you are requested to grant an extension of……… month/s for the payment of the renewal fee.", font9));
                tblOut9.AddCell(cellOut91);
                tblOut9.AddCell(cellOut92);
                float[] widths9 = new float[] { 5f, 95f };
                tblOut9.SetWidths(widths9);

                PdfPTable tblOut10 = new PdfPTable(2);
                tblOut10.DefaultCell.Border = PdfPCell.NO_BORDER;
                tblOut10.WidthPercentage = 100;
                tblOut10.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                PdfPCell cellOut101 = new PdfPCell();
                cellOut101.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                cellOut101.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                cellOut101.AddElement(new Paragraph(" ", font9));
                PdfPCell cellOut102 = new PdfPCell();
                cellOut102.Border = PdfPCell.NO_BORDER;

                // Item 3 looks only at the first fee entry. If that entry is flagged for
                // restoration, its estimatedRestorationFees string is printed verbatim, with no
                // parsing or summing. Otherwise, or when feesPayable is null, the dots remain. A
                // null fee string prints nothing after "R".
                string amount4 = "............";
                if (d10Object.feesPayable != null)
                {
                    if (d10Object.feesPayable[0].restorationFees == true)
                    {
                        amount4 = d10Object.feesPayable[0].estimatedRestorationFees;
                    }
                    else
                    {
                        amount4 = "............";
                    }
                }
                else
                {
                    amount4 = "............";
                }

                cellOut102.AddElement(new Paragraph("  3. The amount of R" + amount4 + " in respect of outstanding annual fees after restoration of patent", font9));
                tblOut10.AddCell(cellOut101);
                tblOut10.AddCell(cellOut102);
                float[] widths10 = new float[] { 5f, 95f };
                tblOut10.SetWidths(widths10);

                //SIGNATURE HEADER
                PdfPTable matrixOut11 = new PdfPTable(2);
                matrixOut11.DefaultCell.Border = PdfPCell.NO_BORDER;
                matrixOut11.WidthPercentage = 100;
                matrixOut11.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                PdfPCell matrixCell111 = new PdfPCell();
                matrixCell111.AddElement(new Paragraph("  ", font9));
                matrixCell111.Border = PdfPCell.NO_BORDER;
                PdfPCell matrixCell112 = new PdfPCell();
                matrixCell112.Border = PdfPCell.NO_BORDER;
                Paragraph pSigna = new Paragraph("...........................................................", font12);
                pSigna.Alignment = PdfPCell.ALIGN_CENTER;
                matrixCell112.AddElement(pSigna);

                matrixOut11.AddCell(matrixCell111);
                matrixOut11.AddCell(matrixCell112);
                // This 65/35 split matches tblOut11b below, so the dotted signature line sits
                // directly above its caption in the right-hand column.
                float[] widthsb = new float[] { 65f, 35f };
                matrixOut11.SetWidths(widthsb);

                PdfPTable tblOut11b = new PdfPTable(2);
                tblOut11b.DefaultCell.Border = PdfPCell.NO_BORDER;
                tblOut11b.WidthPercentage = 100;
                tblOut11b.HorizontalAlignment = PdfPTable.ALIGN_CENTER;
                PdfPCell cellOut112a = new PdfPCell();
                cellOut112a.AddElement(new Paragraph("  ", font9));
                cellOut112a.Border = PdfPCell.NO_BORDER;
                PdfPCell cellOut112b = new PdfPCell();
                cellOut112b.Border = PdfPCell.NO_BORDER;
                cellOut112b.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                Paragraph pOut33d = new Paragraph("Signature of, applicant/registered proprietor or authorised agent", font9);
                pOut33d.Alignment = PdfPCell.ALIGN_CENTER;
                cellOut112b.AddElement(pOut33d);

                tblOut11b.AddCell(cellOut112a);
                tblOut11b.AddCell(cellOut112b);
                float[] widths11b = new float[] { 65f, 35f };
                tblOut11b.SetWidths(widths11b);

                // Heading for the office-use section. The rows after it hold the receipt
                // acknowledgement, the extension decision and the stamp and signature areas.
                PdfPTable tblOut10a = new PdfPTable(1);
                tblOut10a.WidthPercentage = 100;
                tblOut10a.HorizontalAlignment = PdfPTable.ALIGN_CENTER;
                PdfPCell inCell101a = new PdfPCell();
                inCell101a.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                inCell101a.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                inCell101a.Border = PdfPCell.NO_BORDER;
                Paragraph pIn101a = new Paragraph("FOR OFFICE USE ONLY", font9);
                pIn101a.Alignment = PdfPCell.ALIGN_CENTER;
                inCell101a.AddElement(pIn101a);
                tblOut10a.AddCell(inCell101a);
                float[] widths10a = new float[] { 100f };
                tblOut10a.SetWidths(widths10a);

                PdfPTable tblOut11 = new PdfPTable(2);
                tblOut11.DefaultCell.Border = PdfPCell.NO_BORDER;
                tblOut11.WidthPercentage = 100;
                tblOut11.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                PdfPCell cellOut111 = new PdfPCell();
                cellOut111.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                cellOut111.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                // The acknowledgement box repeats item 1's first-entry renewal test, so the two
                // boxes are always either both marked or both blank.
                if (d10Object.feesPayable != null)
                {
                    if (d10Object.feesPayable[0].renewalFees == true)
                    {
                        cellOut111.AddElement(new Paragraph("  X", largefont));
                    }
                    else
                    {
                        cellOut111.AddElement(new Paragraph("  ", font9));
                    }
                }
                else
                {
                    cellOut111.AddElement(new Paragraph("  ", font9));
                }


                PdfPCell cellOut112 = new PdfPCell();
                cellOut112.Border = PdfPCell.NO_BORDER;
                cellOut112.AddElement(new Paragraph("  Receipt of the above amount/s is hereby acknowledged and by virtue of such payment the rights of the patentee/s remain in force.", font9));
                tblOut11.AddCell(cellOut111);
                tblOut11.AddCell(cellOut112);
                float[] widths11 = new float[] { 5f, 95f };
                tblOut11.SetWidths(widths11);

                PdfPTable tblOut12 = new PdfPTable(2);
                tblOut12.DefaultCell.Border = PdfPCell.NO_BORDER;
                tblOut12.WidthPercentage = 100;
                tblOut12.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                PdfPCell cellOut121 = new PdfPCell();
                cellOut121.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                cellOut121.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                // The extension-decision box reads the extentionFees flag of the first entry. As
                // with the other first-entry checks, a null array leaves it blank and an empty
                // array throws.
                if (d10Object.feesPayable != null)
                {
                    if (d10Object.feesPayable[0].extentionFees == true)
                    {
                        cellOut121.AddElement(new Paragraph("  X", largefont));
                    }
                    else
                    {
                        cellOut121.AddElement(new Paragraph("  ", font9));
                    }
                }
                else
                {
                    cellOut121.AddElement(new Paragraph("  ", font9));
                }

                PdfPCell cellOut122 = new PdfPCell();
                cellOut122.Border = PdfPCell.NO_BORDER;
                cellOut122.AddElement(new Paragraph("  The request for extension of time is hereby granted/ refused.", font9));
                tblOut12.AddCell(cellOut121);
                tblOut12.AddCell(cellOut122);
                float[] widths12 = new float[] { 5f, 95f };
                tblOut12.SetWidths(widths12);

                // Stamp area: two empty borderless cells push the bordered "OFFICIAL DATE STAMP"
                // cell to the right. Widths 40/35/25 of a 90% table place it in the last quarter,
                // and tblOut03 uses the same widths so the registrar line stays under it.
                PdfPTable tableOut13 = new PdfPTable(3);
                tableOut13.DefaultCell.Border = PdfPCell.NO_BORDER;
                tableOut13.WidthPercentage = 90;
                tableOut13.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                PdfPCell matrixCell131d = new PdfPCell();
                matrixCell131d.VerticalAlignment = PdfTable.ALIGN_BOTTOM;
                matrixCell131d.Border = PdfPCell.NO_BORDER;
                PdfPCell matrixCell132d = new PdfPCell();
                matrixCell132d.VerticalAlignment = PdfTable.ALIGN_BOTTOM;
                matrixCell132d.Border = PdfPCell.NO_BORDER;
                PdfPCell matrixCell133d = new PdfPCell();
                matrixCell133d.VerticalAlignment = PdfTable.ALIGN_BOTTOM;
                Paragraph pOffStamp = new Paragraph("OFFICIAL DATE STAMP", font9);
                pOffStamp.Alignment = PdfPCell.ALIGN_CENTER;
                matrixCell133d.AddElement(pOffStamp);

                tableOut13.AddCell(matrixCell131d);
                tableOut13.AddCell(matrixCell132d);
                tableOut13.AddCell(matrixCell133d);
                float[] widthsc = new float[] { 40f, 35f, 25f };
                tableOut13.SetWidths(widthsc);

                PdfPTable tblOut03 = new PdfPTable(3);
                tblOut03.DefaultCell.Border = PdfPCell.NO_BORDER;
                tblOut03.WidthPercentage = 90;
                tblOut03.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                PdfPCell cellOut033 = new PdfPCell();
                cellOut033.VerticalAlignment = PdfPTable.ALIGN_BOTTOM;
                cellOut033.Border = PdfPCell.NO_BORDER;
                PdfPCell cellOut034 = new PdfPCell();
                cellOut034.VerticalAlignment = PdfPTable.ALIGN_BOTTOM;
                cellOut034.Border = PdfPCell.NO_BORDER;
                PdfPCell cellOut035 = new PdfPCell();
                cellOut035.VerticalAlignment = PdfTable.ALIGN_BOTTOM;
                Paragraph pOffStamp035 = new Paragraph(" ", font9);
                pOffStamp035.Alignment = PdfPCell.ALIGN_CENTER;
                cellOut035.AddElement(pOffStamp035);
                Paragraph pOffStamp035b = new Paragraph("_______________________", font9);
                pOffStamp035b.Alignment = PdfPCell.ALIGN_CENTER;
                cellOut035.AddElement(pOffStamp035b);
                Paragraph pOffStamp035c = new Paragraph("Registrar or Patents", font9);
                pOffStamp035c.Alignment = PdfPCell.ALIGN_CENTER;
                cellOut035.AddElement(pOffStamp035c);

                tblOut03.AddCell(cellOut033);
                tblOut03.AddCell(cellOut034);
                tblOut03.AddCell(cellOut035);
                float[] widths035 = new float[] { 40f, 35f, 25f };
                tblOut03.SetWidths(widths035);

                // The tables can be built in any order; only this sequence of Add calls sets their
                // vertical order on the page, with single-space paragraphs as spacing. Each table
                // holds exactly as many cells as it has columns, which makes one complete row.
                myDoccument.Add(outTable);//header table
                myDoccument.Add(new Paragraph(" ", font8));
                myDoccument.Add(tblOut2);//title table
                myDoccument.Add(new Paragraph(" ", font8));
                myDoccument.Add(new Paragraph(" ", font8));
                myDoccument.Add(tblOut3);
                myDoccument.Add(tblOut4);//Official Application Detail
                myDoccument.Add(new Paragraph(" ", font8));
                myDoccument.Add(new Paragraph(" ", font8));
                myDoccument.Add(tblOut5);//Full name and address of proprietor
                myDoccument.Add(tblOut6);//Full name and address of proprietor
                myDoccument.Add(new Paragraph(" ", font8));
                myDoccument.Add(new Paragraph(" ", font8));
                myDoccument.Add(tblOut5b);//Address for service
                myDoccument.Add(tblOut6b);//Address for service
                myDoccument.Add(new Paragraph(" ", font8));
                myDoccument.Add(tblOut7);
                myDoccument.Add(new Paragraph(" ", font8));
                myDoccument.Add(tblOut8);
                myDoccument.Add(tblOut9);
                myDoccument.Add(tblOut10);
                myDoccument.Add(new Paragraph(" ", font8));
                // CommonModules receives today's date as a year-month-day string and formats the
                // day and the full date for this line.
                myDoccument.Add(new Paragraph("Dated this " + cm.GetFormattedDay(DateTime.Now.ToString("yyyy-MM-dd")) + " day of " + cm.CustomizeToFullDate(DateTime.Now.ToString("yyyy-MM-dd")), font9));
                myDoccument.Add(new Paragraph(" ", font8));
                myDoccument.Add(matrixOut11);
                myDoccument.Add(tblOut11b);
                myDoccument.Add(new Paragraph(" ", font8));
                myDoccument.Add(tblOut10a);
                myDoccument.Add(new Paragraph(" ", font8));
                myDoccument.Add(tblOut11);
                myDoccument.Add(tblOut12);
                myDoccument.Add(tableOut13);
                myDoccument.Add(tblOut03);
                // Closing the document also closes the writer's FileStream, so the temporary file
                // is complete on disk before PdfReader opens it below.
                myDoccument.Close();

                //create watermark
                PdfReader reader = new PdfReader(filePath + filePath2 + "T.pdf");
                FileStream fs = new FileStream(filePath + filePath2 + ".pdf", FileMode.Create);
                PdfStamper stamper = new PdfStamper(reader, fs);
                // PdfReader numbers pages from 1, so the loop runs from 1 through NumberOfPages
                // inclusive.
                for (int j = 1; j <= reader.NumberOfPages; j++)
                {
                    // The rotation-aware size centres the text correctly even on rotated pages.
                    // For A4 (595 by 842 points) the anchor point is at 297.5, 421.
                    Rectangle pagesize = reader.GetPageSizeWithRotation(j);
                    // Under-content is drawn beneath the page's existing content, so the form text
                    // stays readable on top of the watermark.
                    PdfContentByte cb = stamper.GetUnderContent(j);

                    cb.SetFontAndSize(BaseFont.CreateFont(BaseFont.HELVETICA_BOLD, BaseFont.CP1252, BaseFont.NOT_EMBEDDED), 60);
                    // A fill opacity of 0.3 makes the grey 60-point text translucent. The graphics
                    // state has to be set before the text is shown, otherwise it does not apply to
                    // the text.
                    PdfGState gState = new PdfGState();
                    gState.FillOpacity = 0.3f;
                    cb.SetGState(gState);
                    cb.SetColorFill(BaseColor.GRAY);
                    cb.BeginText();
                    // ShowTextAligned centres the string on the anchor point and rotates it 45
                    // degrees counterclockwise.
                    cb.ShowTextAligned(Element.ALIGN_CENTER, "CLIENT GENERATED",
                        pagesize.Width / 2, pagesize.Height / 2, 45);
                    cb.EndText();
                }
                // The stamper closes first because that is when it writes the final PDF into fs.
                // Only then are the stream and the reader released and the temporary file deleted.
                stamper.Close();
                fs.Close();
                reader.Close();
                File.Delete(filePath + filePath2 + "T.pdf");

                // documentURL is a file-system path built from the configured folder and the name,
                // not a web address.
                myResponse.documentURL = filePath + filePath2 + ".pdf";
                myResponse.noError = true;
            }
            catch (Exception e)
            {
                // Only the exception message is kept; the stack trace is not returned.
                myResponse.noError = false;
                myResponse.errorMessage = e.Message;
                myResponse.documentURL = "";
            }

            return myResponse;
        }

        /// <summary>
        /// Builds multi-line text for an address, one field per line, and returns an empty string
        /// when the object is null.
        /// </summary>
        private string AddressToString(ApplicantObject p_addressForService)
        {
            string rString = "";
            StringBuilder myBuilder = new StringBuilder();
            if (p_addressForService != null)
            {
                // Name and address are always written, even when empty. A null value adds only a
                // line break, because AppendLine(null) appends just the newline.
                myBuilder.AppendLine(p_addressForService.name);
                myBuilder.AppendLine(p_addressForService.address);

                // Optional fields are skipped only when they are exactly "". A null field is not
                // equal to "" and is still written, giving a blank line for town or zipCode, or a
                // bare label such as "Phone :" for phone, fax or email.
                if (p_addressForService.town != "")
                    myBuilder.AppendLine(p_addressForService.town);

                myBuilder.AppendLine(p_addressForService.countryCode);

                if (p_addressForService.zipCode != "")
                    myBuilder.AppendLine(p_addressForService.zipCode);

                if (p_addressForService.phone != "")
                    myBuilder.AppendLine("Phone :" + p_addressForService.phone);

                if (p_addressForService.fax != "")
                    myBuilder.AppendLine("Fax :" + p_addressForService.fax);

                if (p_addressForService.email != "")
                    myBuilder.AppendLine("Email :" + p_addressForService.email);
            }
            // Every line, including the last, ends with Environment.NewLine, so a non-empty result
            // always ends in a line break.
            rString += myBuilder.ToString();
            return rString;
        }

        /// <summary>
        /// Returns day/month/year with two-digit day and month; for example, day 7 of month 3
        /// becomes "07/03/" followed by the four-digit year. DateTime.Parse follows the current
        /// culture. Unparseable or null input gives an empty string instead of an exception.
        /// </summary>
        private string CustomizeDate(string unformattedDate)
        {
            string rtnDate = "";
            try
            {
                rtnDate = DateTime.Parse(unformattedDate).Day.ToString("D2") + "/" + DateTime.Parse(unformattedDate).Month.ToString("D2") + "/" + DateTime.Parse(unformattedDate).Year.ToString();
            }
            catch (Exception ex)
            {
                rtnDate = "";
            }

            return rtnDate;
        }

        /// <summary>
        /// Joins the association names with ";" separators and returns an empty string for a null
        /// or empty list.
        /// </summary>
        private string FormatAssociation(AssociationsObject[] assocList)
        {
            string myReturn = "";
            if (assocList != null)
            {
                if (assocList.Length != 0)
                {
                    for (int x = 0; x < assocList.Length; x++)
                    {
                        // Each element gets a leading ";". For example, associations "A" and "B"
                        // build ";A;B", which CleanUpValues trims to "A;B". A null element in the
                        // array throws NullReferenceException, and this method does not catch it.
                        myReturn = myReturn + ";" + assocList[x].association;
                    }
                }
            }
            return CleanUpValues(myReturn);
        }

        /// <summary>
        /// Removes the first character, whatever it is; FormatAssociation depends on this to strip
        /// the leading ";" it always adds. Null or empty input returns an empty string.
        /// </summary>
        private string CleanUpValues(string unCleanValue)
        {
            string myClean = "";
            if (!string.IsNullOrEmpty(unCleanValue))
            {
                myClean = unCleanValue.Remove(0, 1);
            }
            return myClean;
        }

        /// <summary>
        /// Formats a date as two-digit day, English month name and year; for example, day 7 of
        /// month 3 gives "07 March " followed by the year. Parse failures or null input return an
        /// empty string.
        /// </summary>
        private string CustomizeToFullDate(string unformattedDate)
        {
            string rtnDate = "";
            try
            {
                rtnDate = DateTime.Parse(unformattedDate).Day.ToString("D2") + " " + GetFullMonth(DateTime.Parse(unformattedDate).Month) + " " + DateTime.Parse(unformattedDate).Year.ToString();
            }
            catch (Exception ex)
            {
                rtnDate = "";
            }

            return rtnDate;
        }

        /// <summary>
        /// Month names are fixed English text and do not depend on culture. Any value outside 1 to
        /// 12 returns an empty string. Months taken from a DateTime are always within that range.
        /// </summary>
        private string GetFullMonth(int p_month)
        {
            string rtnMonth = "";
            switch (p_month)
            {
                case 1:
                    rtnMonth = "January";
                    break;
                case 2:
                    rtnMonth = "February";
                    break;
                case 3:
                    rtnMonth = "March";
                    break;
                case 4:
                    rtnMonth = "April";
                    break;
                case 5:
                    rtnMonth = "May";
                    break;
                case 6:
                    rtnMonth = "June";
                    break;
                case 7:
                    rtnMonth = "July";
                    break;
                case 8:
                    rtnMonth = "August";
                    break;
                case 9:
                    rtnMonth = "September";
                    break;
                case 10:
                    rtnMonth = "October";
                    break;
                case 11:
                    rtnMonth = "November";
                    break;
                case 12:
                    rtnMonth = "December";
                    break;
            }
            return rtnMonth;
        }

        /// <summary>
        /// Formats with exactly two decimals, rounding as needed, and uses the current culture's
        /// decimal separator; for example, 5 gives "5.00" and 3.14159 gives "3.14". If formatting
        /// throws, "0.00" is returned.
        /// </summary>
        private string DecimalFormat(double myNumber)
        {
            string myReturn = "";
            try
            {
                myReturn = string.Format("{0:0.00}", myNumber);
            }
            catch (Exception ex)
            {
                myReturn = "0.00";
            }
            return myReturn;
        }
    }
}
