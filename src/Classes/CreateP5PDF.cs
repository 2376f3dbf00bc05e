/*
 * Renders a late-lodging-of-documents form as an A4 PDF from a P5LateLodgementObject, then reopens
 * that PDF to stamp a diagonal watermark and a generation footer on every page. GenerateP5PDF
 * builds the body top to bottom as stacked PdfPTable blocks: a heading, a grid with application
 * number, lodging date and reference, the applicants, the address for service, a numbered
 * checklist of submitted documents, and a signature and stamp area. Text formatting, decoding and
 * the attachment checks behind each tick come from the shared CommonModules instance cm. The
 * private helpers at the end turn addresses, dates, association lists and numbers into display
 * strings.
 */
using System;
using System.IO;
using System.Configuration;
using System.Text;
using System.Data.SqlClient;
using iTextSharp.text;
using iTextSharp.text.pdf;


namespace TorteVik.Classes
{
    /// <summary>
    /// Builds one kind of form per call; the only state kept between calls is the CommonModules
    /// instance, which each call uses for formatting and attachment lookups.
    /// </summary>
    public class CreateP5PDF
    {
        /// <summary>
        /// Shared helper used for date text, address text, text decoding and the DocumentExists and
        /// GetDocumentAccompaningList lookups over the attachment records.
        /// </summary>
        CommonModules cm = new CommonModules();

        /// <summary>
        /// Builds the form in two passes. The body is written to "&lt;name&gt;T.pdf", then stamped
        /// into "&lt;name&gt;.pdf", because "Page x of y" needs the final page count. Both paths
        /// are PTDocuments plus the name with nothing in between, so the setting must end with a
        /// path separator. On success the temporary file is deleted and documentURL holds the
        /// stamped file's path. On any exception noError is false and errorMessage holds the
        /// message.
        /// </summary>
        public PDFGenerationResponse GenerateP5PDF(P5LateLodgementObject pt1Object, string pdfFileName)
        {
            // Starts with default values and is filled in only at the end of the try block or in
            // the catch, so the caller always gets a response object rather than an exception.
            PDFGenerationResponse pdfResponse = new PDFGenerationResponse();
            // Declared outside the try so it is in scope for the whole method, including the
            // stamping loop that reopens the finished file.
            iTextSharp.text.Document doc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4);

            try
            {
                // If the PTDocuments key is absent this is null, and C# string concatenation
                // treats null as empty, so the file names below would resolve against the process
                // working directory.
                string docPath = ConfigurationManager.AppSettings["PTDocuments"];
                string uniqueFileName = pdfFileName;
                // GetInstance ties the document to a FileStream on the temporary file;
                // FileMode.Create overwrites any earlier file of the same name, and everything
                // later passed to doc.Add is written into this stream.
                iTextSharp.text.pdf.PdfWriter writer = iTextSharp.text.pdf.PdfWriter.GetInstance(doc, new System.IO.FileStream(docPath + uniqueFileName + "T.pdf", System.IO.FileMode.Create));

                // Font set for the form. The body mostly uses minimalFont (7 pt Helvetica) for
                // labels and values, with mediumFont and mediumBoldFont1 (8 pt) for the heading
                // and tinySizeFont for spacing.
                iTextSharp.text.Font fRequestorHeader = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 6, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.WHITE);
                iTextSharp.text.Font tinyFont = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 8, iTextSharp.text.Font.NORMAL);
                iTextSharp.text.Font tinyBoldFont = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 8, iTextSharp.text.Font.BOLD);
                iTextSharp.text.Font tinyItalicFont = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 8, iTextSharp.text.Font.UNDERLINE);
                iTextSharp.text.Font mediumBoldFont = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 11, iTextSharp.text.Font.BOLD);
                iTextSharp.text.Font smallFont = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, iTextSharp.text.Font.NORMAL);
                iTextSharp.text.Font minimalFont = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 7, iTextSharp.text.Font.NORMAL);
                // A 3 pt font, used for the blank paragraphs between blocks so that the gaps stay
                // thin.
                iTextSharp.text.Font tinySizeFont = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 3, iTextSharp.text.Font.NORMAL);
                iTextSharp.text.Font mediumFont = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 8, iTextSharp.text.Font.NORMAL);
                iTextSharp.text.Font mediumBoldFont1 = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 8, iTextSharp.text.Font.BOLD);
                iTextSharp.text.Font itcSmallFont = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.TIMES_ROMAN, 10, iTextSharp.text.Font.BOLD);
                iTextSharp.text.Font bigFont = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 12, iTextSharp.text.Font.NORMAL);
                iTextSharp.text.Font tinyFont2 = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 7, iTextSharp.text.Font.NORMAL);
                iTextSharp.text.Font tinyFont2Bold = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 7, iTextSharp.text.Font.BOLD);
                iTextSharp.text.Font mediumFont2Bold = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9, iTextSharp.text.Font.BOLD);
                iTextSharp.text.Font bigFontNormal = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 20, iTextSharp.text.Font.BOLD);
                iTextSharp.text.Font bigFontBard = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 15, iTextSharp.text.Font.BOLD);
                iTextSharp.text.Font certificatefontUnderlined = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 8, iTextSharp.text.Font.BOLD);
                iTextSharp.text.Font certificatefontUnderlined1 = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 8, iTextSharp.text.Font.BOLDITALIC);
                iTextSharp.text.Font tinyFontItalic = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.TIMES_ROMAN, 15, iTextSharp.text.Font.BOLD);
                iTextSharp.text.Font tinyFontForm = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.TIMES_ROMAN, 15, iTextSharp.text.Font.BOLD);
                tinyFontForm.IsUnderlined();



                // The document must be open before the first doc.Add; adding content to an
                // unopened iText document throws, and the catch would turn that into an error
                // response.
                doc.Open();


                doc.Open();
                // A single borderless column that carries every heading line in one cell.
                // DefaultCell.Border only affects cells the table creates itself, so the explicit
                // cell also gets Border = 0 further down.
                iTextSharp.text.pdf.PdfPTable formHeader = new iTextSharp.text.pdf.PdfPTable(1);
                formHeader.DefaultCell.Border = 0;
                formHeader.WidthPercentage = 100;
                formHeader.HorizontalAlignment = PdfPTable.ALIGN_CENTER;
                PdfPCell cellHeader = new PdfPCell();
                cellHeader.VerticalAlignment = PdfPCell.ALIGN_CENTER;
                // The form name sits at the right of the cell; the other heading lines are
                // centered.
                Paragraph paraHeader = new Paragraph("FORM P5", mediumFont);
                paraHeader.Alignment = Element.ALIGN_RIGHT;
                cellHeader.AddElement(paraHeader);
                Paragraph paraHeader1 = new Paragraph("REPUBLIC OF SOUTH AFRICA", mediumFont);
                paraHeader1.Alignment = Element.ALIGN_CENTER;
                cellHeader.AddElement(paraHeader1);
                Paragraph paraHeader2 = new Paragraph("PATENTS ACT, 1978", mediumFont);
                paraHeader2.Alignment = Element.ALIGN_CENTER;
                cellHeader.AddElement(paraHeader2);
                Paragraph paraHeader3 = new Paragraph("LATE LODGING OF DOCUMENTS", mediumBoldFont1);
                paraHeader3.Alignment = Element.ALIGN_CENTER;
                cellHeader.AddElement(paraHeader3);
                Paragraph paraHeader4 = new Paragraph("[Section 30(6) - Regulation 38]", mediumBoldFont1);
                paraHeader4.Alignment = Element.ALIGN_CENTER;
                cellHeader.AddElement(paraHeader4);
                Paragraph paraHeader5 = new Paragraph("", minimalFont);
                paraHeader5.Alignment = Element.ALIGN_CENTER;
                cellHeader.AddElement(paraHeader5);
                cellHeader.Border = 0;
                cellHeader.HorizontalAlignment = Element.ALIGN_CENTER;
                formHeader.AddCell(cellHeader);

                // The heading is added as one block, so its lines always stay together at the top
                // of the first page.
                doc.Add(formHeader);



                // A blank 3 pt paragraph used as a small vertical gap; the same pattern separates
                // the later blocks.
                doc.Add(new Paragraph("  ", tinySizeFont));


                // Caption row for the grid below. Its relative widths are chosen so that each
                // caption sits over the matching group of data columns.
                iTextSharp.text.pdf.PdfPTable tableTop2 = new iTextSharp.text.pdf.PdfPTable(3);
                tableTop2.WidthPercentage = 100;
                tableTop2.HorizontalAlignment = PdfPTable.ALIGN_LEFT;

                PdfPCell fData = new PdfPCell();
                fData.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                Paragraph pfData = new iTextSharp.text.Paragraph("Official Application No.", minimalFont);
                pfData.Alignment = Element.ALIGN_CENTER;
                fData.AddElement(pfData);


                // Despite the variable name, this cell holds the lodging date caption, which sits
                // above the date columns of the next table.
                PdfPCell ApplicationNoCell = new PdfPCell();
                ApplicationNoCell.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                Paragraph pApplicationNoCell = new iTextSharp.text.Paragraph("Lodging date", minimalFont);
                pApplicationNoCell.Alignment = Element.ALIGN_CENTER;
                ApplicationNoCell.AddElement(pApplicationNoCell);

                PdfPCell yData = new PdfPCell();
                yData.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                Paragraph pyData = new iTextSharp.text.Paragraph("Applicant's or Agent's Reference", minimalFont);
                pyData.Alignment = Element.ALIGN_CENTER;
                yData.AddElement(pyData);


                tableTop2.AddCell(fData);
                tableTop2.AddCell(ApplicationNoCell);
                tableTop2.AddCell(yData);
                // SetWidths takes proportions, not points; with WidthPercentage at 100 the three
                // columns take 35%, 30% and 35% of the width between the page margins.
                float[] widths = new float[] { 35f, 30f, 35f };
                tableTop2.SetWidths(widths);

                doc.Add(tableTop2);

                // Six-column data row under the captions: a code box and value for the application
                // number, a code box and value for the date, and the reference.
                iTextSharp.text.pdf.PdfPTable table5Data = new iTextSharp.text.pdf.PdfPTable(6);
                table5Data.WidthPercentage = 100;
                table5Data.HorizontalAlignment = PdfPTable.ALIGN_LEFT;

                // The small boxes print the codes shown in the form's own layout, each padded by
                // blank paragraphs above and below so that the box height matches the taller value
                // cells.
                PdfPCell D21Data = new PdfPCell();
                D21Data.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                D21Data.AddElement(new Paragraph(" ", minimalFont));
                D21Data.AddElement(new Paragraph(" 21", minimalFont));
                D21Data.AddElement(new Paragraph(" ", minimalFont));

                PdfPCell applicationNoEntryCell = new PdfPCell();
                applicationNoEntryCell.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                applicationNoEntryCell.AddElement(new Paragraph(" ", minimalFont));
                applicationNoEntryCell.AddElement(new Paragraph(" 01", minimalFont));
                applicationNoEntryCell.AddElement(new Paragraph(" ", minimalFont));

                PdfPCell applicationNoEntryValueCell = new PdfPCell();
                applicationNoEntryValueCell.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                // The application number is printed in 15 pt bold, the largest text in the grid.
                applicationNoEntryValueCell.AddElement(new Paragraph(pt1Object.applicationNumber, bigFontBard));

                PdfPCell ApplicationDateData = new PdfPCell();
                ApplicationDateData.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                ApplicationDateData.AddElement(new Paragraph(" ", minimalFont));
                ApplicationDateData.AddElement(new Paragraph(" 22", minimalFont));
                ApplicationDateData.AddElement(new Paragraph(" ", minimalFont));

                PdfPCell ApplicationDateEntryCell = new PdfPCell();
                ApplicationDateEntryCell.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                // The date text comes from cm.CustomizeDateNoTime, so its format and its output
                // for a bad date are set there.
                ApplicationDateEntryCell.AddElement(new Paragraph(cm.CustomizeDateNoTime(pt1Object.applicationDate), minimalFont));

                PdfPCell reference = new PdfPCell();
                reference.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                reference.AddElement(new Paragraph(" ", minimalFont));
                // The reference is centered and preceded by a blank line so it sits lower in its
                // cell, level with the other values.
                Paragraph pReference = new Paragraph(pt1Object.uniqueReference, minimalFont);
                pReference.Alignment = Element.ALIGN_CENTER;
                reference.AddElement(pReference);


                table5Data.AddCell(D21Data);
                table5Data.AddCell(applicationNoEntryCell);
                table5Data.AddCell(applicationNoEntryValueCell);
                table5Data.AddCell(ApplicationDateData);
                table5Data.AddCell(ApplicationDateEntryCell);
                table5Data.AddCell(reference);
                // Worked check of the alignment with the caption row: 5 + 5 + 25 = 35 under the
                // first caption, 5 + 25 = 30 under the second and 35 under the third, so the
                // column edges of both tables coincide.
                float[] widthst5 = new float[] { 5f, 5f, 25f, 5f, 25f, 35f };
                table5Data.SetWidths(widthst5);
                doc.Add(table5Data);


                doc.Add(new Paragraph(" ", tinySizeFont));

                // Two-column label row: a narrow code box (5 parts) and the field caption (95
                // parts).
                iTextSharp.text.pdf.PdfPTable ApplicantTable = new iTextSharp.text.pdf.PdfPTable(2);
                ApplicantTable.WidthPercentage = 100;
                ApplicantTable.HorizontalAlignment = PdfPTable.ALIGN_LEFT;

                PdfPCell D71Data = new PdfPCell();
                D71Data.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                D71Data.AddElement(new Paragraph(" 71", minimalFont));


                PdfPCell ApplicantNameCell = new PdfPCell();
                ApplicantNameCell.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                ApplicantNameCell.AddElement(new Paragraph(" Full Name(s) of Applicant(s)", minimalFont));


                ApplicantTable.AddCell(D71Data);
                ApplicantTable.AddCell(ApplicantNameCell);

                float[] widthsTut5 = new float[] { 5f, 95f };
                ApplicantTable.SetWidths(widthsTut5);
                doc.Add(ApplicantTable);

                // Single full-width cell below the label row that receives the applicant text.
                iTextSharp.text.pdf.PdfPTable ApplicantTableData = new iTextSharp.text.pdf.PdfPTable(1);
                ApplicantTableData.WidthPercentage = 100;
                ApplicantTableData.HorizontalAlignment = PdfPTable.ALIGN_LEFT;

                PdfPCell ApplicantTableData1 = new PdfPCell();
                ApplicantTableData1.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                // The applicant array must not be null: reading Length on null throws, and the
                // catch then reports the failure. An empty array leaves the cell empty.
                if (pt1Object.applicant.Length <= 2)
                {
                    for (int i = 0; i < pt1Object.applicant.Length; i++)
                    {
                        // Each applicant is turned into text by cm.ApplicantAddressToString and
                        // then passed through cm.GetDecodedText; all of them are added as Phrases
                        // into the same cell, in array order.
                        ApplicantTableData1.AddElement(new iTextSharp.text.Phrase(cm.GetDecodedText(cm.ApplicantAddressToString(pt1Object.applicant[i])), minimalFont));
                    }
                }
                else
                {
                    for (int i = 0; i < pt1Object.applicant.Length; i++)
                    {
                        ApplicantTableData1.AddElement(new iTextSharp.text.Phrase(cm.GetDecodedText(cm.ApplicantAddressToString(pt1Object.applicant[i])), minimalFont));
                    }
                }
                ApplicantTableData.AddCell(ApplicantTableData1);

                // A one-element width array for a one-column table, giving that column the full
                // table width.
                float[] widthsTut6 = new float[] { 100f };
                ApplicantTableData.SetWidths(widthsTut6);
                doc.Add(ApplicantTableData);

                doc.Add(new Paragraph(" ", tinySizeFont));

                // Same label-row layout as the applicant block, here for the address for service.
                iTextSharp.text.pdf.PdfPTable ServiceAddress = new iTextSharp.text.pdf.PdfPTable(2);
                ServiceAddress.WidthPercentage = 100;
                ServiceAddress.HorizontalAlignment = PdfPTable.ALIGN_LEFT;

                PdfPCell D74Data = new PdfPCell();
                D74Data.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                D74Data.AddElement(new Paragraph(" 74", minimalFont));



                PdfPCell ServiceAddressCell = new PdfPCell();
                ServiceAddressCell.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                ServiceAddressCell.AddElement(new Paragraph(" Address of Service:", minimalFont));


                ServiceAddress.AddCell(D74Data);
                ServiceAddress.AddCell(ServiceAddressCell);

                float[] widthsTut7 = new float[] { 5f, 95f };
                ServiceAddress.SetWidths(widthsTut7);
                doc.Add(ServiceAddress);


                iTextSharp.text.pdf.PdfPTable ServiceAddressData = new iTextSharp.text.pdf.PdfPTable(1);
                ServiceAddressData.WidthPercentage = 100;
                ServiceAddressData.HorizontalAlignment = PdfPTable.ALIGN_LEFT;

                PdfPCell ServiceAddressData1 = new PdfPCell();
                ServiceAddressData1.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                // This calls cm.AddressToString, not the private method of the same name in this
                // class; the result is decoded and placed in one full-width cell.
                ServiceAddressData1.AddElement(new iTextSharp.text.Phrase(cm.GetDecodedText(cm.AddressToString(pt1Object.addressForService)), minimalFont));

                ServiceAddressData.AddCell(ServiceAddressData1);

                doc.Add(ServiceAddressData);

                doc.Add(new Paragraph(" ", tinySizeFont));

                // The introductory box is only 80% wide and left aligned, so it is narrower than
                // the checklist rows under it.
                iTextSharp.text.pdf.PdfPTable DocumentsHeader = new iTextSharp.text.pdf.PdfPTable(1);
                DocumentsHeader.WidthPercentage = 80;
                DocumentsHeader.HorizontalAlignment = PdfPTable.ALIGN_LEFT;

                PdfPCell DocumentsHeader1 = new PdfPCell();
                DocumentsHeader1.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                DocumentsHeader1.AddElement(new Paragraph("The following documents not accompanying the application as lodged or required by the Registrar are hereby submitted: ", minimalFont));

                DocumentsHeader.AddCell(DocumentsHeader1);
                doc.Add(DocumentsHeader);
                doc.Add(new Paragraph(" ", tinySizeFont));

                // Fetched before the fixed checklist, but its entries are only rendered after item
                // 12, as extra ticked rows.
                ProcessingObjects.AccompaningDocListObject[] AccustringDataList = cm.GetDocumentAccompaningList(pt1Object.recAttachments);


                // Each checklist row is its own three-column table with widths 5, 5 and 90: a tick
                // box, the item number and the description. The fixed items follow this layout one
                // after another.
                iTextSharp.text.pdf.PdfPTable DocumentsSubmitted1 = new iTextSharp.text.pdf.PdfPTable(3);
                DocumentsSubmitted1.WidthPercentage = 100;
                DocumentsSubmitted1.HorizontalAlignment = PdfPTable.ALIGN_LEFT;

                PdfPCell spec1 = new PdfPCell();
                spec1.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                // The description text is chosen together with the tick, so item 1 reads
                // differently depending on whether a P7S attachment exists: with one it shows "X"
                // and the "A copy" wording, otherwise a blank box and the "A single copy" wording.
                string tempString1 = "";
                if (cm.DocumentExists(pt1Object.recAttachments, "P7S"))
                {
                    spec1.AddElement(new Paragraph(" X", minimalFont));
                    tempString1 = " A copy of a complete specification.";
                }
                else
                {
                    spec1.AddElement(new Paragraph(" ", minimalFont));
                    tempString1 = " A single copy of a complete specification.";
                }

                PdfPCell DocSub1 = new PdfPCell();
                DocSub1.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                DocSub1.AddElement(new Paragraph(" 1.", minimalFont));

                PdfPCell DocSub2 = new PdfPCell();
                DocSub2.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                DocSub2.AddElement(new Paragraph(tempString1, minimalFont));
                // The border is removed only from the description cell, so the tick box and the
                // item number remain outlined.
                DocSub2.Border = 0;

                DocumentsSubmitted1.AddCell(spec1);
                DocumentsSubmitted1.AddCell(DocSub1);
                DocumentsSubmitted1.AddCell(DocSub2);
                float[] widthsTut9 = new float[] { 5f, 5f, 90f };
                DocumentsSubmitted1.SetWidths(widthsTut9);
                doc.Add(DocumentsSubmitted1);

                iTextSharp.text.pdf.PdfPTable DocumentsSubmitted2 = new iTextSharp.text.pdf.PdfPTable(3);
                DocumentsSubmitted2.WidthPercentage = 100;
                DocumentsSubmitted2.HorizontalAlignment = PdfPTable.ALIGN_LEFT;

                PdfPCell formalDrawing = new PdfPCell();
                formalDrawing.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                string tempString2 = "";
                // The tick for item 2 is added once, whatever the number of attachments.
                if (cm.DocumentExists(pt1Object.recAttachments, "DRW"))
                {
                    formalDrawing.AddElement(new Paragraph(" X", minimalFont));
                    // As in item 1, the description wording follows the attachment check: plural
                    // when a DRW attachment exists, singular with a full stop otherwise.
                    tempString2 = " Formal Drawings";
                }
                else
                {
                    formalDrawing.AddElement(new Paragraph("  ", minimalFont));
                    tempString2 = " Formal Drawing.";
                }

                PdfPCell DocSub2_1 = new PdfPCell();
                DocSub2_1.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                DocSub2_1.AddElement(new Paragraph(" 2.", minimalFont));

                PdfPCell DocSub2_2 = new PdfPCell();
                DocSub2_2.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                DocSub2_2.AddElement(new Paragraph(tempString2, minimalFont));
                DocSub2_2.Border = 0;

                DocumentsSubmitted2.AddCell(formalDrawing);
                DocumentsSubmitted2.AddCell(DocSub2_1);
                DocumentsSubmitted2.AddCell(DocSub2_2);
                float[] widthsTut10 = new float[] { 5f, 5f, 90f };
                DocumentsSubmitted2.SetWidths(widthsTut10);
                doc.Add(DocumentsSubmitted2);

                iTextSharp.text.pdf.PdfPTable DocumentsSubmitted3 = new iTextSharp.text.pdf.PdfPTable(3);
                DocumentsSubmitted3.WidthPercentage = 100;
                DocumentsSubmitted3.HorizontalAlignment = PdfPTable.ALIGN_LEFT;

                PdfPCell Pub_Particulars = new PdfPCell();
                Pub_Particulars.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                // Each remaining item ticks its box when cm.DocumentExists finds an attachment
                // with the given code and leaves it blank otherwise; the label text itself does
                // not change.
                if (cm.DocumentExists(pt1Object.recAttachments, "P8S"))
                {
                    Pub_Particulars.AddElement(new Paragraph(" X", minimalFont));
                }
                else
                {
                    Pub_Particulars.AddElement(new Paragraph(" ", minimalFont));
                }

                PdfPCell DocSub3_1 = new PdfPCell();
                DocSub3_1.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                DocSub3_1.AddElement(new Paragraph(" 3.", minimalFont));

                PdfPCell DocSub3_2 = new PdfPCell();
                DocSub3_2.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                DocSub3_2.AddElement(new Paragraph(" Publication particulars and abstract(Form P8)", minimalFont));
                DocSub3_2.Border = 0;

                DocumentsSubmitted3.AddCell(Pub_Particulars);
                DocumentsSubmitted3.AddCell(DocSub3_1);
                DocumentsSubmitted3.AddCell(DocSub3_2);
                float[] widthsTut11 = new float[] { 5f, 5f, 90f };
                DocumentsSubmitted3.SetWidths(widthsTut11);
                doc.Add(DocumentsSubmitted3);

                iTextSharp.text.pdf.PdfPTable DocumentsSubmitted4 = new iTextSharp.text.pdf.PdfPTable(3);
                DocumentsSubmitted4.WidthPercentage = 100;
                DocumentsSubmitted4.HorizontalAlignment = PdfPTable.ALIGN_LEFT;

                PdfPCell abstractFig = new PdfPCell();
                abstractFig.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                if (cm.DocumentExists(pt1Object.recAttachments, "P8P"))
                {
                    abstractFig.AddElement(new Paragraph(" X", minimalFont));
                }
                else
                {
                    abstractFig.AddElement(new Paragraph(" ", minimalFont));
                }

                PdfPCell DocSub4_1 = new PdfPCell();
                DocSub4_1.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                DocSub4_1.AddElement(new Paragraph(" 4.", minimalFont));

                PdfPCell DocSub4_2 = new PdfPCell();
                DocSub4_2.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                DocSub4_2.AddElement(new Paragraph(" A copy of a figure of the drawing (if any) for the abstract", minimalFont));
                DocSub4_2.Border = 0;

                DocumentsSubmitted4.AddCell(abstractFig);
                DocumentsSubmitted4.AddCell(DocSub4_1);
                DocumentsSubmitted4.AddCell(DocSub4_2);
                float[] widthsTut12 = new float[] { 5f, 5f, 90f };
                DocumentsSubmitted4.SetWidths(widthsTut12);
                doc.Add(DocumentsSubmitted4);

                iTextSharp.text.pdf.PdfPTable DocumentsSubmitted5 = new iTextSharp.text.pdf.PdfPTable(3);
                DocumentsSubmitted5.WidthPercentage = 100;
                DocumentsSubmitted5.HorizontalAlignment = PdfPTable.ALIGN_LEFT;

                PdfPCell assignmentInv = new PdfPCell();
                assignmentInv.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                // Item 5 is ticked when either of the two codes, AIV or ASS, is present among the
                // attachments.
                if (cm.DocumentExists(pt1Object.recAttachments, "AIV") || cm.DocumentExists(pt1Object.recAttachments, "ASS"))
                {
                    assignmentInv.AddElement(new Paragraph(" X", minimalFont));
                }
                else
                {
                    assignmentInv.AddElement(new Paragraph(" ", minimalFont));
                }

                PdfPCell DocSub5_1 = new PdfPCell();
                DocSub5_1.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                DocSub5_1.AddElement(new Paragraph(" 5.", minimalFont));

                PdfPCell DocSub5_2 = new PdfPCell();
                DocSub5_2.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                DocSub5_2.AddElement(new Paragraph(" Assignment of invention", minimalFont));
                DocSub5_2.Border = 0;

                DocumentsSubmitted5.AddCell(assignmentInv);
                DocumentsSubmitted5.AddCell(DocSub5_1);
                DocumentsSubmitted5.AddCell(DocSub5_2);
                float[] widthsTut13 = new float[] { 5f, 5f, 90f };
                DocumentsSubmitted5.SetWidths(widthsTut13);
                doc.Add(DocumentsSubmitted5);

                iTextSharp.text.pdf.PdfPTable DocumentsSubmitted6 = new iTextSharp.text.pdf.PdfPTable(3);
                DocumentsSubmitted6.WidthPercentage = 100;
                DocumentsSubmitted6.HorizontalAlignment = PdfPTable.ALIGN_LEFT;

                PdfPCell certPriority = new PdfPCell();
                certPriority.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                if (cm.DocumentExists(pt1Object.recAttachments, "PRD"))
                {
                    certPriority.AddElement(new Paragraph(" X", minimalFont));
                }
                else
                {
                    certPriority.AddElement(new Paragraph(" ", minimalFont));
                }

                PdfPCell DocSub6_1 = new PdfPCell();
                DocSub6_1.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                DocSub6_1.AddElement(new Paragraph(" 6.", minimalFont));

                PdfPCell DocSub6_2 = new PdfPCell();
                DocSub6_2.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                DocSub6_2.AddElement(new Paragraph(" Certified priority document(s)", minimalFont));
                DocSub6_2.Border = 0;

                DocumentsSubmitted6.AddCell(certPriority);
                DocumentsSubmitted6.AddCell(DocSub6_1);
                DocumentsSubmitted6.AddCell(DocSub6_2);
                float[] widthsTut14 = new float[] { 5f, 5f, 90f };
                DocumentsSubmitted6.SetWidths(widthsTut14);
                doc.Add(DocumentsSubmitted6);

                iTextSharp.text.pdf.PdfPTable DocumentsSubmitted7 = new iTextSharp.text.pdf.PdfPTable(3);
                DocumentsSubmitted7.WidthPercentage = 100;
                DocumentsSubmitted7.HorizontalAlignment = PdfPTable.ALIGN_LEFT;

                PdfPCell priority = new PdfPCell();
                priority.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                if (cm.DocumentExists(pt1Object.recAttachments, "TLP"))
                {
                    priority.AddElement(new Paragraph(" X", minimalFont));
                }
                else
                {
                    priority.AddElement(new Paragraph(" ", minimalFont));
                }

                PdfPCell DocSub7_1 = new PdfPCell();
                DocSub7_1.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                DocSub7_1.AddElement(new Paragraph(" 7.", minimalFont));

                PdfPCell DocSub7_2 = new PdfPCell();
                DocSub7_2.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                DocSub7_2.AddElement(new Paragraph(" Translation(s) of the priority document(s)", minimalFont));
                DocSub7_2.Border = 0;

                DocumentsSubmitted7.AddCell(priority);
                DocumentsSubmitted7.AddCell(DocSub7_1);
                DocumentsSubmitted7.AddCell(DocSub7_2);
                float[] widthsTut15 = new float[] { 5f, 5f, 90f };
                DocumentsSubmitted7.SetWidths(widthsTut15);
                doc.Add(DocumentsSubmitted7);

                iTextSharp.text.pdf.PdfPTable DocumentsSubmitted8 = new iTextSharp.text.pdf.PdfPTable(3);
                DocumentsSubmitted8.WidthPercentage = 100;
                DocumentsSubmitted8.HorizontalAlignment = PdfPTable.ALIGN_LEFT;

                PdfPCell cert_priId = new PdfPCell();
                cert_priId.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                if (cm.DocumentExists(pt1Object.recAttachments, "APR"))
                {
                    cert_priId.AddElement(new Paragraph(" X", minimalFont));
                }
                else
                {
                    cert_priId.AddElement(new Paragraph(" ", minimalFont));
                }

                PdfPCell DocSub8_1 = new PdfPCell();
                DocSub8_1.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                DocSub8_1.AddElement(new Paragraph(" 8.", minimalFont));

                PdfPCell DocSub8_2 = new PdfPCell();
                DocSub8_2.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                DocSub8_2.AddElement(new Paragraph(" Assignment of priority rights", minimalFont));
                DocSub8_2.Border = 0;

                DocumentsSubmitted8.AddCell(cert_priId);
                DocumentsSubmitted8.AddCell(DocSub8_1);
                DocumentsSubmitted8.AddCell(DocSub8_2);
                float[] widthsTut16 = new float[] { 5f, 5f, 90f };
                DocumentsSubmitted8.SetWidths(widthsTut16);
                doc.Add(DocumentsSubmitted8);

                iTextSharp.text.pdf.PdfPTable DocumentsSubmitted9 = new iTextSharp.text.pdf.PdfPTable(3);
                DocumentsSubmitted9.WidthPercentage = 100;
                DocumentsSubmitted9.HorizontalAlignment = PdfPTable.ALIGN_LEFT;

                PdfPCell spec2 = new PdfPCell();
                spec2.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                // Item 9 checks the same P7S code as item 1, so both ticks always appear or
                // disappear together.
                if (cm.DocumentExists(pt1Object.recAttachments, "P7S"))
                {
                    spec2.AddElement(new Paragraph(" X", minimalFont));
                }
                else
                {
                    spec2.AddElement(new Paragraph(" ", minimalFont));
                }

                PdfPCell DocSub9_1 = new PdfPCell();
                DocSub9_1.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                DocSub9_1.AddElement(new Paragraph(" 9.", minimalFont));

                PdfPCell DocSub9_2 = new PdfPCell();
                DocSub9_2.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                DocSub9_2.AddElement(new Paragraph(" A copy of the Form P.2 and the specification of S.A Patent Application (if applicable).", minimalFont));
                DocSub9_2.Border = 0;

                DocumentsSubmitted9.AddCell(spec2);
                DocumentsSubmitted9.AddCell(DocSub9_1);
                DocumentsSubmitted9.AddCell(DocSub9_2);
                float[] widthsTut17 = new float[] { 5f, 5f, 90f };
                DocumentsSubmitted9.SetWidths(widthsTut17);
                doc.Add(DocumentsSubmitted9);

                iTextSharp.text.pdf.PdfPTable DocumentsSubmitted10 = new iTextSharp.text.pdf.PdfPTable(3);
                DocumentsSubmitted10.WidthPercentage = 100;
                DocumentsSubmitted10.HorizontalAlignment = PdfPTable.ALIGN_LEFT;

                PdfPCell declaration = new PdfPCell();
                declaration.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                if (cm.DocumentExists(pt1Object.recAttachments, "P3D"))
                {
                    declaration.AddElement(new Paragraph(" X", minimalFont));
                }
                else
                {
                    declaration.AddElement(new Paragraph(" ", minimalFont));
                }

                PdfPCell DocSub10_1 = new PdfPCell();
                DocSub10_1.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                DocSub10_1.AddElement(new Paragraph(" 10.", minimalFont));

                PdfPCell DocSub10_2 = new PdfPCell();
                DocSub10_2.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                DocSub10_2.AddElement(new Paragraph(" A declaration and power of attorney on Form P3", minimalFont));
                DocSub10_2.Border = 0;

                DocumentsSubmitted10.AddCell(declaration);
                DocumentsSubmitted10.AddCell(DocSub10_1);
                DocumentsSubmitted10.AddCell(DocSub10_2);
                float[] widthsTut18 = new float[] { 5f, 5f, 90f };
                DocumentsSubmitted10.SetWidths(widthsTut18);
                doc.Add(DocumentsSubmitted10);

                iTextSharp.text.pdf.PdfPTable DocumentsSubmitted11 = new iTextSharp.text.pdf.PdfPTable(3);
                DocumentsSubmitted11.WidthPercentage = 100;
                DocumentsSubmitted11.HorizontalAlignment = PdfPTable.ALIGN_LEFT;

                // Item 11 has no attachment check, so its box is always blank.
                PdfPCell blank11 = new PdfPCell();
                blank11.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                blank11.AddElement(new Paragraph(" ", minimalFont));

                PdfPCell DocSub11_1 = new PdfPCell();
                DocSub11_1.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                DocSub11_1.AddElement(new Paragraph(" 11.", minimalFont));

                PdfPCell DocSub11_2 = new PdfPCell();
                DocSub11_2.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                DocSub11_2.AddElement(new Paragraph(" Request(s) for ante-dating/delay of acceptance on Form P4", minimalFont));
                DocSub11_2.Border = 0;

                DocumentsSubmitted11.AddCell(blank11);
                DocumentsSubmitted11.AddCell(DocSub11_1);
                DocumentsSubmitted11.AddCell(DocSub11_2);
                float[] widthsTut19 = new float[] { 5f, 5f, 90f };
                DocumentsSubmitted11.SetWidths(widthsTut19);
                doc.Add(DocumentsSubmitted11);

                iTextSharp.text.pdf.PdfPTable DocumentsSubmitted12 = new iTextSharp.text.pdf.PdfPTable(3);
                DocumentsSubmitted12.WidthPercentage = 100;
                DocumentsSubmitted12.HorizontalAlignment = PdfPTable.ALIGN_LEFT;

                PdfPCell p26 = new PdfPCell();
                p26.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                if (cm.DocumentExists(pt1Object.recAttachments, "P26"))
                {
                    p26.AddElement(new Paragraph(" X", minimalFont));
                }
                else
                {
                    p26.AddElement(new Paragraph(" ", minimalFont));
                }

                PdfPCell DocSub12_1 = new PdfPCell();
                DocSub12_1.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                DocSub12_1.AddElement(new Paragraph(" 12.", minimalFont));

                PdfPCell DocSub12_2 = new PdfPCell();
                DocSub12_2.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                DocSub12_2.AddElement(new Paragraph(" A statement in terms of section 30(3A) on Form P26", minimalFont));
                DocSub12_2.Border = 0;

                DocumentsSubmitted12.AddCell(p26);
                DocumentsSubmitted12.AddCell(DocSub12_1);
                DocumentsSubmitted12.AddCell(DocSub12_2);
                float[] widthsTut20 = new float[] { 5f, 5f, 90f };
                DocumentsSubmitted12.SetWidths(widthsTut20);
                doc.Add(DocumentsSubmitted12);

                // The counter is incremented before each use, so the first extra row is numbered
                // 12, the second 13, and so on.
                int baseNumber = 11;

                // A null list skips the extra rows entirely; an empty list also adds none.
                if (AccustringDataList != null)
                {
                    foreach (ProcessingObjects.AccompaningDocListObject obj in AccustringDataList)
                    {
                        baseNumber = baseNumber + 1;
                        iTextSharp.text.pdf.PdfPTable DocumentsSubmitted13 = new iTextSharp.text.pdf.PdfPTable(3);
                        DocumentsSubmitted13.WidthPercentage = 100;
                        DocumentsSubmitted13.HorizontalAlignment = PdfPTable.ALIGN_LEFT;

                        PdfPCell submittedCell = new PdfPCell();
                        submittedCell.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                        // Every extra row is ticked unconditionally, because each entry in the
                        // list stands for a submitted document.
                        submittedCell.AddElement(new Paragraph(" X", minimalFont));

                        PdfPCell DocSub13_1 = new PdfPCell();
                        DocSub13_1.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                        DocSub13_1.AddElement(new Paragraph(" " + baseNumber.ToString() + ".", minimalFont));

                        PdfPCell DocSub13_2 = new PdfPCell();
                        DocSub13_2.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                        // The row text is the entry's listDescription with a leading space, which
                        // matches the indentation of the fixed items.
                        DocSub13_2.AddElement(new Paragraph(" " + obj.listDescription, minimalFont));
                        DocSub13_2.Border = 0;

                        DocumentsSubmitted13.AddCell(submittedCell);
                        DocumentsSubmitted13.AddCell(DocSub13_1);
                        DocumentsSubmitted13.AddCell(DocSub13_2);
                        float[] widthsTut21 = new float[] { 5f, 5f, 90f };
                        DocumentsSubmitted13.SetWidths(widthsTut21);
                        doc.Add(DocumentsSubmitted13);
                    }
                }
                doc.Add(new Paragraph(" ", tinySizeFont));

                // Two equal columns: the dated statement on the left and the office stamp box on
                // the right.
                iTextSharp.text.pdf.PdfPTable SignatureHeader = new iTextSharp.text.pdf.PdfPTable(2);
                SignatureHeader.WidthPercentage = 100;
                SignatureHeader.HorizontalAlignment = PdfPTable.ALIGN_LEFT;

                PdfPCell signHeading = new PdfPCell();
                signHeading.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                // The date is built from the application date, not today's date. The day part
                // comes from cm.GetFormattedDay and the rest from cm.CustomizeToFullDate, so both
                // must handle the same input format.
                signHeading.AddElement(new Paragraph(" Dated this " + cm.GetFormattedDay(pt1Object.applicationDate) + " day of " + cm.CustomizeToFullDate(pt1Object.applicationDate), mediumFont));
                signHeading.Border = 0;

                PdfPCell officeheader = new PdfPCell();
                officeheader.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                Paragraph officeheaderText = new Paragraph("RECEIVED", minimalFont);
                officeheaderText.Alignment = Element.ALIGN_CENTER;

                officeheader.AddElement(officeheaderText);

                SignatureHeader.AddCell(signHeading);
                SignatureHeader.AddCell(officeheader);



                float[] widthsTut22 = new float[] { 50f, 50f };
                SignatureHeader.SetWidths(widthsTut22);
                doc.Add(SignatureHeader);

                // Second row: an empty borderless left cell keeps the "Official Date Stamp" box
                // aligned in the right column.
                iTextSharp.text.pdf.PdfPTable SignatureHeader1 = new iTextSharp.text.pdf.PdfPTable(2);
                SignatureHeader1.WidthPercentage = 100;
                SignatureHeader1.HorizontalAlignment = PdfPTable.ALIGN_LEFT;

                PdfPCell signHeading1 = new PdfPCell();
                signHeading1.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                signHeading1.AddElement(new Paragraph(" ", minimalFont));
                signHeading1.Border = 0;

                PdfPCell officeheader1 = new PdfPCell();
                officeheader1.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                Paragraph officeheaderText1 = new Paragraph("Official Date Stamp", minimalFont);
                officeheaderText1.Alignment = Element.ALIGN_CENTER;

                officeheader1.AddElement(officeheaderText1);

                SignatureHeader1.AddCell(signHeading1);
                SignatureHeader1.AddCell(officeheader1);

                float[] widthsTut131 = new float[] { 50f, 50f };
                SignatureHeader1.SetWidths(widthsTut131);
                doc.Add(SignatureHeader1);

                iTextSharp.text.pdf.PdfPTable SignatureData = new iTextSharp.text.pdf.PdfPTable(2);
                SignatureData.WidthPercentage = 100;
                SignatureData.HorizontalAlignment = PdfPTable.ALIGN_LEFT;

                PdfPCell signName = new PdfPCell();
                signName.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                // The applicant's signature text is decoded and printed in bold directly above the
                // dotted signature line.
                signName.AddElement(new Paragraph(cm.GetDecodedText(pt1Object.class4Signature), mediumFont2Bold));
                signName.AddElement(new Paragraph(" ................................................................", minimalFont));
                signName.AddElement(new Paragraph("                 Signature of Applicant(s)", minimalFont));
                signName.Border = 0;

                // The right cell keeps its border and holds the dotted line for the registrar,
                // centered; the 3 pt blank paragraph above it adds a little top padding.
                PdfPCell jignature = new PdfPCell();
                jignature.VerticalAlignment = PdfPCell.ALIGN_LEFT;
                jignature.AddElement(new Paragraph("  ", tinySizeFont));
                Paragraph jignature1 = new Paragraph(".............................................", minimalFont);
                jignature1.Alignment = Element.ALIGN_CENTER;

                jignature.AddElement(jignature1);
                Paragraph jignature2 = new Paragraph("Registrar of Patents", minimalFont);
                jignature2.Alignment = Element.ALIGN_CENTER;

                jignature.AddElement(jignature2);

                SignatureData.AddCell(signName);
                SignatureData.AddCell(jignature);

                float[] widthsTut23 = new float[] { 50f, 50f };
                SignatureData.SetWidths(widthsTut23);
                doc.Add(SignatureData);
                // Closing notes printed below the signature block, split over two paragraphs.
                doc.Add(new Paragraph("This is returned to the applicant's", minimalFont));

                doc.Add(new Paragraph("address for service as acknowledgement of late lodging of documents.", minimalFont));

                // Closing ends the first pass: the pages are completed and the temporary file is
                // finished, which must happen before PdfReader opens it below.
                doc.Close();



                // Reads the finished temporary file back; its page count is what drives both the
                // loop and the "of y" part of the footer.
                iTextSharp.text.pdf.PdfReader reader = new iTextSharp.text.pdf.PdfReader(docPath + uniqueFileName + "T.pdf");

                // The final output file; FileMode.Create replaces an existing file of the same
                // name.
                System.IO.FileStream fs = new System.IO.FileStream(docPath + uniqueFileName + ".pdf", System.IO.FileMode.Create);

                // The stamper copies the reader's pages into the output stream and lets each page
                // be drawn on before it is written.
                iTextSharp.text.pdf.PdfStamper stamper = new iTextSharp.text.pdf.PdfStamper(reader, fs);

                // iText page numbers start at 1, so the loop runs from 1 through NumberOfPages
                // inclusive.
                for (int pageNumber = 1; pageNumber <= reader.NumberOfPages; pageNumber++)
                {
                    iTextSharp.text.Rectangle pageSize = reader.GetPageSizeWithRotation(pageNumber);
                    // Under-content is drawn beneath the existing page content, so the watermark
                    // appears behind the form text instead of covering it.
                    iTextSharp.text.pdf.PdfContentByte cb = stamper.GetUnderContent(pageNumber);

                    // 60 pt Helvetica Bold using the CP1252 encoding, not embedded, which is
                    // enough for the plain ASCII watermark text.
                    cb.SetFontAndSize(iTextSharp.text.pdf.BaseFont.CreateFont(iTextSharp.text.pdf.BaseFont.HELVETICA_BOLD, iTextSharp.text.pdf.BaseFont.CP1252, false), 60);
                    iTextSharp.text.pdf.PdfGState gState = new iTextSharp.text.pdf.PdfGState();
                    // A fill opacity of 0.3 makes the gray watermark faint; it is set on this
                    // page's under-content before any text is drawn.
                    gState.FillOpacity = 0.3f;
                    cb.SetGState(gState);
                    cb.SetColorFill(iTextSharp.text.BaseColor.GRAY);



                    cb.BeginText();
                    // The text is centered on the page's midpoint and rotated 45 degrees. For A4,
                    // 595 × 842 points, the anchor is (297.5, 421).
                    cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, "CLIENT GENERATED", pageSize.Width / 2, pageSize.Height / 2, 45f);
                    cb.EndText();

                    iTextSharp.text.pdf.PdfWriter writer1 = iTextSharp.text.pdf.PdfWriter.GetInstance(doc, fs);

                    // Footer table. TotalWidth must be set because WriteSelectedRows positions
                    // rows absolutely and uses that width; WidthPercentage has no effect there.
                    iTextSharp.text.pdf.PdfPTable table2 = new iTextSharp.text.pdf.PdfPTable(new float[] { 1 });
                    table2.DefaultCell.Border = 0;
                    table2.WidthPercentage = 100;
                    table2.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                    table2.TotalWidth = 300f;


                    PdfPCell generatedFooter1 = new PdfPCell();
                    // The footer date is today's date in yyyy-MM-dd form, passed through the same
                    // cm formatters used for the signature date, so it records when the PDF was
                    // generated.
                    generatedFooter1.AddElement(new Paragraph("This document has been generated by CALVIVAN on this " + cm.GetFormattedDay(DateTime.Now.ToString("yyyy-MM-dd")) + " day of " + cm.CustomizeToFullDate(DateTime.Now.ToString("yyyy-MM-dd")), tinyFont));
                    generatedFooter1.AddElement(new Paragraph(" ", tinyFont));
                    // On a two-page document, page 1 reads "Page 1 of 2" and page 2 reads "Page 2
                    // of 2". The leading spaces push the text to the right within the cell.
                    generatedFooter1.AddElement(new Paragraph("                                             Page " + pageNumber.ToString() + " of " + reader.NumberOfPages.ToString(), tinyFont));

                    generatedFooter1.Border = 0;


                    table2.AddCell(generatedFooter1);

                    iTextSharp.text.Rectangle PageSize = reader.GetPageSize(pageNumber);


                    // Rows 0 through the last (end index -1) are drawn with their top-left corner
                    // at x = 147, y = 100 points from the page's bottom-left. With the 300 pt
                    // width the footer spans x 147 to 447, roughly centered on A4, since (595 −
                    // 300) / 2 = 147.5.
                    table2.WriteSelectedRows(0, -1, 147f, 100f, cb);
                }
                // Closing the stamper writes the final file. The reader is closed before
                // File.Delete removes the temporary file it read from.
                stamper.Close();
                fs.Close();
                reader.Close();

                // The temporary file is deleted only on success; if an exception occurs after the
                // first pass, the file remains under PTDocuments.
                File.Delete(docPath + uniqueFileName + "T.pdf");
                pdfResponse.documentURL = docPath + uniqueFileName + ".pdf";
                pdfResponse.noError = true;
            }

            catch (Exception e)
            {
                // Any exception from configuration, file I/O, iText or a null field in the input
                // object ends up here; the response then carries the message and an empty
                // documentURL.
                pdfResponse.noError = false;
                pdfResponse.errorMessage = e.Message;
                pdfResponse.documentURL = "";
            }
            return pdfResponse;
        }

        /// <summary>
        /// Builds multi-line address text. Name, address and countryCode are always appended; town,
        /// zipCode, phone, fax and email only when they are not "". A null object gives "". For
        /// name "A", address "B", countryCode "ZA" and every other field "", the result is "A", "B"
        /// and "ZA", each followed by a line break. A null field is not equal to "", so it still
        /// adds an empty line.
        /// </summary>
        private string AddressToString(ApplicantObject p_addressForService)
        {
            string addressData = "";

            StringBuilder sb = new StringBuilder();
            if (p_addressForService != null)
            {
                sb.AppendLine(p_addressForService.name);
                sb.AppendLine(p_addressForService.address);
                if (p_addressForService.town != "")
                    sb.AppendLine(p_addressForService.town);
                sb.AppendLine(p_addressForService.countryCode);
                if (p_addressForService.zipCode != "")
                    sb.AppendLine(p_addressForService.zipCode);
                if (p_addressForService.phone != "")
                    sb.AppendLine("Phone :" + p_addressForService.phone);
                if (p_addressForService.fax != "")
                    sb.AppendLine("Fax :" + p_addressForService.fax);
                if (p_addressForService.email != "")
                    sb.AppendLine("Email :" + p_addressForService.email);
            }
            // addressData is still "" at this point, so the result equals the builder text,
            // including the line break after the last line.
            addressData = addressData + sb.ToString();

            return addressData;
        }

        /// <summary>
        /// Formats a parseable date string as day/month/year with a two-digit day and month. Day 5,
        /// month 3 and year Y give "05/03/Y". DateTime.Parse uses the current culture, and null or
        /// unparseable input throws, which the catch turns into "".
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
        /// Joins the association values with ";" separators. Each value is prefixed with ";" and
        /// CleanUpValues then drops the first character, so ["a", "b"] becomes ";a;b" and then
        /// "a;b". A null or empty array gives "". A null element in the array throws
        /// NullReferenceException, which is not caught here.
        /// </summary>
        private string FormatAssociation(AssociationsObject[] assocList)
        {
            string assocVal = "";
            if (assocList != null)
            {
                if (assocList.Length != 0)
                {
                    for (int i = 0; i < assocList.Length; i++)
                    {
                        assocVal = assocVal + ";" + assocList[i].association;
                    }
                }
            }
            return CleanUpValues(assocVal);
        }

        /// <summary>
        /// Removes the first character of any non-empty string whatever that character is, so
        /// callers must build the string with a leading separator; null or "" returns "".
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
        /// Formats a parseable date as two-digit day, English month name and year. Day 5, month 3
        /// and year Y give "05 March Y". Parsing failures, including null, return "".
        /// </summary>
        private string CustomizeToFullDate(string unformattedDate)
        {
            string formattedDate = "";
            try
            {
                formattedDate = DateTime.Parse(unformattedDate).Day.ToString("D2") + " " + GetFullMonth(DateTime.Parse(unformattedDate).Month) + " " + DateTime.Parse(unformattedDate).Year.ToString();
            }
            catch (Exception)
            {
                formattedDate = "";
            }
            return formattedDate;
        }
        /// <summary>
        /// Maps 1 to 12 onto English month names; any other number, such as 0 or 13, falls through
        /// the switch and returns "".
        /// </summary>
        private string GetFullMonth(int p_month)
        {
            string valueRet = "";

            switch (p_month)
            {
                case 1: valueRet = "January";
                    break;
                case 2: valueRet = "February";
                    break;
                case 3: valueRet = "March";
                    break;
                case 4: valueRet = "April";
                    break;
                case 5: valueRet = "May";
                    break;
                case 6: valueRet = "June";
                    break;
                case 7: valueRet = "July";
                    break;
                case 8: valueRet = "August";
                    break;
                case 9: valueRet = "September";
                    break;
                case 10: valueRet = "October";
                    break;
                case 11: valueRet = "November";
                    break;
                case 12: valueRet = "December";
                    break;
            }
            return valueRet;
        }

        /// <summary>
        /// Formats with exactly two decimal places, rounding as string.Format does: 3.456 gives
        /// "3.46" and 2 gives "2.00". The decimal separator follows the current culture, and the
        /// catch returns "0.00" if formatting throws.
        /// </summary>
        private string DecimalFormat(double myNumber)
        {
            string valueRet = "";
            try
            {
                valueRet = string.Format("{0:0.00}", myNumber);
            }
            catch (Exception)
            {
                valueRet = "0.00";
            }
            return valueRet;
        }
    }
}
