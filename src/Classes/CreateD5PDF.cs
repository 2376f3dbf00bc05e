/*
 * Builds a Form D5 late-lodging PDF from a D5LateLodgementObject in two passes. GenerateD5PDF
 * first lays out the heading, the reference row, the applicants, the address for service, a
 * numbered checklist of submitted documents and the signature blocks as iTextSharp tables, writing
 * them to a temporary file whose name ends in T.pdf. It then reopens that file with a PdfStamper,
 * adds a diagonal watermark and a page footer to each page in the final .pdf, and deletes the
 * temporary file. Both files sit under the folder named by the DSDocuments app setting. Any
 * exception inside the try block is caught and reported in the returned PDFGenerationResponse
 * rather than thrown. The private methods at the end are self-contained string formatters for
 * addresses, dates, month names, association lists and decimals.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace TorteVik.Classes
{
    /// <summary>
    /// Apart from the cm field created with each instance, the class keeps no state. GenerateD5PDF
    /// is its only public member, and none of the private formatters below touch cm.
    /// </summary>
    public class CreateD5PDF
    {
        CommonModules cm = new CommonModules();

        /// <summary>
        /// Reads applicationNumber, applicationDate, uniqueReference, applicant, addressForService,
        /// recAttachments and class4Signature from d5Object. pdfFileName is a bare name: the method
        /// appends "T.pdf" for the temporary file and ".pdf" for the result. On success the
        /// response has noError true and documentURL set to the final file's path. On any failure
        /// it has noError false, the exception message and an empty documentURL.
        /// </summary>
        public PDFGenerationResponse GenerateD5PDF(D5LateLodgementObject d5Object, String pdfFileName)
        {
            PDFGenerationResponse pdfResponse = new PDFGenerationResponse();

            //Create document
            Document d5Document = new Document(PageSize.A4);

            // Everything from reading the setting to deleting the temporary file runs inside this
            // block. A missing setting, a null field on d5Object or a file error therefore ends in
            // the catch below.
            try
            {
                // The paths are built by plain string concatenation, so this setting must already
                // end with a path separator. For example, a setting of "out/" and a name of
                // "D5_001" give "out/D5_001T.pdf" and then "out/D5_001.pdf".
                string dataSetpath = ConfigurationManager.AppSettings["DSDocuments"];
                String filePath = pdfFileName;

                // FileMode.Create overwrites any earlier temporary file of the same name. The
                // writer must be bound to the document before Open, or nothing the layout adds is
                // written.
                PdfWriter.GetInstance(d5Document, new System.IO.FileStream(dataSetpath + filePath + "T.pdf", System.IO.FileMode.Create));

                Font desFont = new Font(Font.FontFamily.HELVETICA, 6, Font.NORMAL, BaseColor.WHITE);
                Font headerFont = new Font(Font.FontFamily.HELVETICA, 8, Font.NORMAL);
                Font headerBoldFont = new Font(Font.FontFamily.HELVETICA, 8, Font.BOLD);
                Font headerItalicFont = new Font(Font.FontFamily.HELVETICA, 8, Font.UNDERLINE);
                Font textBoldFont = new Font(Font.FontFamily.HELVETICA, 11, Font.BOLD);
                Font numberStampFont = new Font(Font.FontFamily.HELVETICA, 10, Font.NORMAL);
                // This 7-point font is used for nearly every label, tick and checklist line in the
                // form.
                Font footerHeaderFont = new Font(Font.FontFamily.HELVETICA, 7, Font.NORMAL);

                // The 3-point font is only used for the one-space paragraphs that leave a thin gap
                // between sections.
                Font spaceMaker = new Font(Font.FontFamily.HELVETICA, 3, Font.NORMAL);

                Font appNumFont = new Font(Font.FontFamily.HELVETICA, 8, Font.NORMAL);
                Font appFormHeight = new Font(Font.FontFamily.HELVETICA, 8, Font.BOLD);

                Font appNumFontArial = new Font(Font.FontFamily.TIMES_ROMAN, 10, Font.BOLD);

                Font appNumFont2 = new Font(Font.FontFamily.HELVETICA, 12, Font.NORMAL);

                Font detailsFont_Small = new Font(Font.FontFamily.HELVETICA, 7, Font.NORMAL);
                Font detailFont_bold1 = new Font(Font.FontFamily.HELVETICA, 7, Font.BOLD);

                Font appNumFont3 = new Font(Font.FontFamily.HELVETICA, 20, Font.BOLD);
                Font appNumFont4 = new Font(Font.FontFamily.HELVETICA, 15, Font.BOLD);
                Font detailsFont = new Font(Font.FontFamily.HELVETICA, 9, Font.BOLD);
                Font valuesFont_Small = new Font(Font.FontFamily.HELVETICA, 8, Font.BOLD);
                Font phoneFaxFont_Small = new Font(Font.FontFamily.HELVETICA, 8, Font.BOLDITALIC);

                Font challengeFont = new Font(Font.FontFamily.TIMES_ROMAN, 15, Font.BOLD);
                Font myFont = new Font(Font.FontFamily.TIMES_ROMAN, 15, Font.BOLD);
                myFont.IsUnderlined();

                //open document
                d5Document.Open();

                #region Create D5 Document

                //Open Document to write
                d5Document.Open();

                //Heading Actual Section
                //create pdf table with 1 column
                PdfPTable headerTable = new PdfPTable(1);

                // DefaultCell settings only apply to cells created from plain text. The PdfPCell
                // added to this table therefore gets its own Border = 0 further down.
                headerTable.DefaultCell.Border = 0;
                headerTable.WidthPercentage = 100;
                // Table HorizontalAlignment uses iText's element constants: 1 centres the table
                // and 0, used for the tables below, left-aligns it.
                headerTable.HorizontalAlignment = 1;

                PdfPCell D5Heading = new PdfPCell();
                D5Heading.VerticalAlignment = Element.ALIGN_CENTER;

                // Cells filled with AddElement work in composite mode, so each paragraph's own
                // Alignment decides where it sits. That is why every heading line sets its
                // alignment separately.
                Paragraph appFormHeading = new Paragraph("FORM D5", appNumFont);
                appFormHeading.Alignment = Element.ALIGN_RIGHT;
                D5Heading.AddElement(appFormHeading);

                Paragraph appFormHeightHeading = new Paragraph("REPUBLIC OF SOUTH AFRICA", appNumFont);
                appFormHeightHeading.Alignment = Element.ALIGN_CENTER;
                D5Heading.AddElement(appFormHeightHeading);

                Paragraph challengeNamHeading = new Paragraph("DESIGNS ACT, 1993", appNumFont);
                challengeNamHeading.Alignment = Element.ALIGN_CENTER;
                D5Heading.AddElement(challengeNamHeading);

                Paragraph challengeVersionHeading = new Paragraph("LATE LODGING OF DOCUMENTS", appFormHeight);
                challengeVersionHeading.Alignment = Element.ALIGN_CENTER;
                D5Heading.AddElement(challengeVersionHeading);

                Paragraph responseVersionHeading = new Paragraph("[Regulation 23]", appFormHeight);
                responseVersionHeading.Alignment = Element.ALIGN_CENTER;
                D5Heading.AddElement(responseVersionHeading);

                Paragraph dateHeading = new Paragraph("", footerHeaderFont);
                dateHeading.Alignment = Element.ALIGN_CENTER;
                D5Heading.AddElement(dateHeading);

                D5Heading.Border = 0;
                D5Heading.HorizontalAlignment = Element.ALIGN_CENTER;
                headerTable.AddCell(D5Heading);

                //add the header table to the document
                d5Document.Add(headerTable);

                //Lodging Date / Reference Header
                d5Document.Add(new Paragraph("  ", spaceMaker));

                //create pdf table with 3 columns
                PdfPTable lodgingReferenceTable = new PdfPTable(3);
                lodgingReferenceTable.WidthPercentage = 100;
                lodgingReferenceTable.HorizontalAlignment = 0;

                PdfPCell applicationNumHeading = new PdfPCell();
                applicationNumHeading.VerticalAlignment = Element.ALIGN_LEFT;
                Paragraph applicationNumLabel = new Paragraph("Official Application No.", footerHeaderFont);
                applicationNumLabel.Alignment = Element.ALIGN_CENTER;
                applicationNumHeading.AddElement(applicationNumLabel);

                PdfPCell applicationDateHeading = new PdfPCell();
                applicationDateHeading.VerticalAlignment = Element.ALIGN_LEFT;
                Paragraph applicationDateLabel = new Paragraph("Lodging date", footerHeaderFont);
                applicationDateLabel.Alignment = Element.ALIGN_CENTER;
                applicationDateHeading.AddElement(applicationDateLabel);

                PdfPCell applicationTimeHeading = new PdfPCell();
                applicationTimeHeading.VerticalAlignment = Element.ALIGN_LEFT;
                Paragraph applicationTimeLabel = new Paragraph("Applicant's or Agent's Reference", footerHeaderFont);
                applicationTimeLabel.Alignment = Element.ALIGN_CENTER;
                applicationTimeHeading.AddElement(applicationTimeLabel);

                lodgingReferenceTable.AddCell(applicationNumHeading);
                lodgingReferenceTable.AddCell(applicationDateHeading);
                lodgingReferenceTable.AddCell(applicationTimeHeading);

                // These relative widths line up with the six-column row below: 5+5+25 = 35 sits
                // under the first heading, 5+25 = 30 under the second, and 35 under the third.
                float[] descriptionHeadingWidths = new float[] { 35f, 30f, 35f };
                lodgingReferenceTable.SetWidths(descriptionHeadingWidths);
                d5Document.Add(lodgingReferenceTable);

                //create pdf table with 6 columns
                PdfPTable dataTable1 = new PdfPTable(6);

                dataTable1.WidthPercentage = 100;
                dataTable1.HorizontalAlignment = 0;
                // The narrow cells carry fixed label text with a blank paragraph above and below
                // it, so they are about as tall as the 15-point application number beside them.
                PdfPCell td1val1 = new PdfPCell();
                td1val1.VerticalAlignment = Element.ALIGN_LEFT;
                td1val1.AddElement(new Paragraph(" ", footerHeaderFont));
                td1val1.AddElement(new Paragraph(" 21", footerHeaderFont));
                td1val1.AddElement(new Paragraph(" ", footerHeaderFont));

                PdfPCell td2val1 = new PdfPCell();
                td2val1.VerticalAlignment = Element.ALIGN_LEFT;
                td2val1.AddElement(new Paragraph(" ", footerHeaderFont));
                td2val1.AddElement(new Paragraph(" 01", footerHeaderFont));
                td2val1.AddElement(new Paragraph(" ", footerHeaderFont));

                PdfPCell td3val1 = new PdfPCell();
                td3val1.VerticalAlignment = Element.ALIGN_LEFT;
                // The application number is printed in the 15-point bold font, the largest text in
                // the reference row.
                td3val1.AddElement(new Paragraph(d5Object.applicationNumber, appNumFont4));

                PdfPCell td4val1 = new PdfPCell();
                td4val1.VerticalAlignment = Element.ALIGN_LEFT;
                td4val1.AddElement(new Paragraph(" ", footerHeaderFont));
                td4val1.AddElement(new Paragraph(" 22", footerHeaderFont));
                td4val1.AddElement(new Paragraph(" ", footerHeaderFont));

                PdfPCell td5val1 = new PdfPCell();
                td5val1.VerticalAlignment = Element.ALIGN_LEFT;
                td5val1.AddElement(new Paragraph(cm.CustomizeDateNoTime(d5Object.applicationDate), footerHeaderFont));

                PdfPCell td7val1 = new PdfPCell();
                td7val1.VerticalAlignment = Element.ALIGN_LEFT;
                td7val1.AddElement(new Paragraph(" ", footerHeaderFont));

                // The reference is centred under a blank paragraph so it drops level with the
                // middle of the row.
                Paragraph p = new Paragraph(d5Object.uniqueReference, footerHeaderFont);
                p.Alignment = Element.ALIGN_CENTER;
                td7val1.AddElement(p);

                dataTable1.AddCell(td1val1);
                dataTable1.AddCell(td2val1);
                dataTable1.AddCell(td3val1);
                dataTable1.AddCell(td4val1);
                dataTable1.AddCell(td5val1);
                dataTable1.AddCell(td7val1);

                // SetWidths takes relative values whose array length must equal the column count.
                // The six values here add up to 100, matching the heading widths above.
                float[] dataTable1Widths = new float[] { 5, 5, 25, 5, 25, 35 };
                dataTable1.SetWidths(dataTable1Widths);
                d5Document.Add(dataTable1);

                //Applicant table
                d5Document.Add(new Paragraph(" ", spaceMaker));

                // Each section header is a two-column row: a narrow cell with a fixed label and a
                // wide cell with the section title, in a 5:95 ratio.
                PdfPTable applicantHeaderTable = new PdfPTable(2);

                applicantHeaderTable.WidthPercentage = 100;
                applicantHeaderTable.HorizontalAlignment = 0;

                PdfPCell applicantids = new PdfPCell();
                applicantids.VerticalAlignment = Element.ALIGN_LEFT;
                applicantids.AddElement(new Paragraph(" 71", footerHeaderFont));

                PdfPCell applicantTitle = new PdfPCell();
                applicantTitle.VerticalAlignment = Element.ALIGN_LEFT;
                applicantTitle.AddElement(new Paragraph(" Full Name(s) of Applicant(s)", footerHeaderFont));

                applicantHeaderTable.AddCell(applicantids);
                applicantHeaderTable.AddCell(applicantTitle);
                float[] applicantHeaderWidths = new float[] { 5f, 95f };
                applicantHeaderTable.SetWidths(applicantHeaderWidths);
                d5Document.Add(applicantHeaderTable);

                PdfPTable applicantTable = new PdfPTable(1);

                applicantTable.WidthPercentage = 100;
                applicantTable.HorizontalAlignment = 0;
                PdfPCell applicationVal = new PdfPCell();
                applicationVal.VerticalAlignment = Element.ALIGN_LEFT;

                // Both branches run the same loop, so two or fewer applicants give the same output
                // as more than two. Each applicant becomes one phrase in the single cell, in array
                // order. A null applicant array throws here and ends in the catch.
                if (d5Object.applicant.Length <= 2)
                {
                    for (int i = 0; i < d5Object.applicant.Length; i++)
                    {
                        applicationVal.AddElement(new Phrase(cm.GetDecodedText(cm.ApplicantAddressToString(d5Object.applicant[i])), detailsFont_Small));
                    }                    
                }
                else
                {
                    for (int i = 0; i < d5Object.applicant.Length; i++)
                    {
                        applicationVal.AddElement(new Phrase(cm.GetDecodedText(cm.ApplicantAddressToString(d5Object.applicant[i])), detailsFont_Small));
                    }                    
                }

                // Every table in this method gets exactly as many cells as it has columns. iText
                // does not render a row that is left incomplete.
                applicantTable.AddCell(applicationVal);
                float[] applicantTableWidths = new float[] { 100f };
                applicantTable.SetWidths(applicantTableWidths);
                d5Document.Add(applicantTable);

                d5Document.Add(new Paragraph(" ", spaceMaker));

                //Address For Services
                PdfPTable servicesHeaderTable = new PdfPTable(2);

                servicesHeaderTable.WidthPercentage = 100;
                servicesHeaderTable.HorizontalAlignment = 0;

                PdfPCell serviceIdCell = new PdfPCell();
                serviceIdCell.VerticalAlignment = Element.ALIGN_LEFT;
                serviceIdCell.AddElement(new Paragraph(" 74", footerHeaderFont));

                PdfPCell servicesTitle = new PdfPCell();
                servicesTitle.VerticalAlignment = Element.ALIGN_LEFT;
                servicesTitle.AddElement(new Paragraph(" Address of Service:", footerHeaderFont));

                servicesHeaderTable.AddCell(serviceIdCell);
                servicesHeaderTable.AddCell(servicesTitle);
                float[] servicesHeaderWidths = new float[] { 5f, 95f };
                servicesHeaderTable.SetWidths(servicesHeaderWidths);
                d5Document.Add(servicesHeaderTable);

                // A one-column table needs no SetWidths call; its only column spans the table's
                // full width.
                PdfPTable serviceDataTable = new PdfPTable(1);

                serviceDataTable.WidthPercentage = 100;
                serviceDataTable.HorizontalAlignment = 0;
                PdfPCell servicesVal = new PdfPCell();
                servicesVal.VerticalAlignment = Element.ALIGN_LEFT;
                servicesVal.AddElement(new Phrase(cm.GetDecodedText(cm.AddressToString(d5Object.addressForService)), footerHeaderFont));

                serviceDataTable.AddCell(servicesVal);
                d5Document.Add(serviceDataTable);

                d5Document.Add(new Paragraph(" ", spaceMaker));

                //Details
                PdfPTable detailsTable = new PdfPTable(1);
                // At 80 percent width and left alignment, this box is narrower than the full-width
                // tables around it.
                detailsTable.WidthPercentage = 80;
                detailsTable.HorizontalAlignment = 0;

                PdfPCell reNewableDetails = new PdfPCell();
                reNewableDetails.VerticalAlignment = Element.ALIGN_LEFT;
                reNewableDetails.AddElement(new Paragraph("The following documents not accompanying the application as lodged or required by the Registrar are hereby submitted: ", footerHeaderFont));

                detailsTable.AddCell(reNewableDetails);
                d5Document.Add(detailsTable);

                d5Document.Add(new Paragraph(" ", spaceMaker));

                // This list is only used after the eight fixed checklist items, to add extra
                // numbered rows. The null check further down makes a null result mean "no extra
                // rows".
                ProcessingObjects.AccompaningDocListObject[] recordAttachmentList = cm.GetDocumentAccompaningList(d5Object.recAttachments);

                //Representations
                PdfPTable repDataTable = new PdfPTable(3);
                // Each checklist row is its own three-column table in a 5:5:90 ratio: a bordered
                // tick box, a bordered item number and a borderless description.
                repDataTable.WidthPercentage = 100;
                repDataTable.HorizontalAlignment = 0;
                PdfPCell xmarker = new PdfPCell();
                xmarker.VerticalAlignment = Element.ALIGN_LEFT;

                // The description text is the same in both branches. Only the tick cell changes
                // with the cm.DocumentExists result for the code.
                string yearmarker = "";

                if (cm.DocumentExists(d5Object.recAttachments, "REP"))
                {
                    xmarker.AddElement(new Paragraph(" X", footerHeaderFont));
                    yearmarker = " Representations.";
                }
                else
                {
                    xmarker.AddElement(new Paragraph(" ", footerHeaderFont));
                    yearmarker = " Representations.";
                }
                PdfPCell regletter = new PdfPCell();
                regletter.VerticalAlignment = Element.ALIGN_LEFT;
                regletter.AddElement(new Paragraph(" 1.", footerHeaderFont));

                PdfPCell descriptor1 = new PdfPCell();
                descriptor1.VerticalAlignment = Element.ALIGN_LEFT;
                descriptor1.AddElement(new Paragraph(yearmarker, footerHeaderFont));
                descriptor1.Border = 0;

                repDataTable.AddCell(xmarker);
                repDataTable.AddCell(regletter);
                repDataTable.AddCell(descriptor1);

                float[] repcolWidths = new float[] { 5, 5, 90 };
                repDataTable.SetWidths(repcolWidths);
                d5Document.Add(repDataTable);

                //Publication particulars
                PdfPTable pdata1 = new PdfPTable(3);
                pdata1.WidthPercentage = 100;
                pdata1.HorizontalAlignment = 0;
                PdfPCell xmarker2 = new PdfPCell();
                xmarker2.VerticalAlignment = Element.ALIGN_LEFT;
                string yearmarker2 = "";

                // The tick for item 2 is added once, whatever the number of attachments. The label
                // text is the same in both branches.
                if (cm.DocumentExists(d5Object.recAttachments, "D8P"))
                {
                    xmarker2.AddElement(new Paragraph(" X", footerHeaderFont));
                    yearmarker2 = " Publication particulars on Form D8.";
                }
                else
                {
                    xmarker2.AddElement(new Paragraph("  ", footerHeaderFont));
                    yearmarker2 = " Publication particulars on Form D8.";
                }

                PdfPCell regletter2 = new PdfPCell();
                regletter2.VerticalAlignment = Element.ALIGN_LEFT;
                regletter2.AddElement(new Paragraph(" 2.", footerHeaderFont));

                PdfPCell descriptor2 = new PdfPCell();
                descriptor2.VerticalAlignment = Element.ALIGN_LEFT;
                descriptor2.AddElement(new Paragraph(yearmarker2, footerHeaderFont));
                descriptor2.Border = 0;

                pdata1.AddCell(xmarker2);
                pdata1.AddCell(regletter2);
                pdata1.AddCell(descriptor2);

                float[] pcolWidths2 = new float[] { 5, 5, 90 };
                pdata1.SetWidths(pcolWidths2);
                d5Document.Add(pdata1);

                //Representation for publication
                PdfPTable pdata2 = new PdfPTable(3);
                pdata2.WidthPercentage = 100;
                pdata2.HorizontalAlignment = 0;
                PdfPCell xmarker3 = new PdfPCell();
                xmarker3.VerticalAlignment = Element.ALIGN_LEFT;
                // Item 3 checks the same code as item 2, so the two rows are either both ticked or
                // both blank.
                if (cm.DocumentExists(d5Object.recAttachments, "D8P"))
                {
                    xmarker3.AddElement(new Paragraph(" X", footerHeaderFont));
                }
                else
                {
                    xmarker3.AddElement(new Paragraph(" ", footerHeaderFont));
                }

                PdfPCell regletter3 = new PdfPCell();
                regletter3.VerticalAlignment = Element.ALIGN_LEFT;
                regletter3.AddElement(new Paragraph(" 3.", footerHeaderFont));

                PdfPCell descriptor3 = new PdfPCell();
                descriptor3.VerticalAlignment = Element.ALIGN_LEFT;
                descriptor3.AddElement(new Paragraph(" Representation for publication", footerHeaderFont));
                descriptor3.Border = 0;

                pdata2.AddCell(xmarker3);
                pdata2.AddCell(regletter3);
                pdata2.AddCell(descriptor3);

                float[] pcolWidths3 = new float[] { 5, 5, 90 };
                pdata2.SetWidths(pcolWidths3);
                d5Document.Add(pdata2);

                //Certified priority documents
                PdfPTable pdata3 = new PdfPTable(3);
                pdata3.WidthPercentage = 100;
                pdata3.HorizontalAlignment = 0;
                PdfPCell xmarker4 = new PdfPCell();
                xmarker4.VerticalAlignment = Element.ALIGN_LEFT;
                if (cm.DocumentExists(d5Object.recAttachments, "PRD"))
                {
                    xmarker4.AddElement(new Paragraph(" X", footerHeaderFont));
                }
                else
                {
                    xmarker4.AddElement(new Paragraph(" ", footerHeaderFont));
                }

                PdfPCell regletter4 = new PdfPCell();
                regletter4.VerticalAlignment = Element.ALIGN_LEFT;
                regletter4.AddElement(new Paragraph(" 4.", footerHeaderFont));

                PdfPCell descriptor4 = new PdfPCell();
                descriptor4.VerticalAlignment = Element.ALIGN_LEFT;
                descriptor4.AddElement(new Paragraph(" Certified priority document(s)", footerHeaderFont));
                descriptor4.Border = 0;

                pdata3.AddCell(xmarker4);
                pdata3.AddCell(regletter4);
                pdata3.AddCell(descriptor4);

                float[] pcolWidths4 = new float[] { 5, 5, 90 };
                pdata3.SetWidths(pcolWidths4);
                d5Document.Add(pdata3);

                //Translation of priority documents
                PdfPTable pdata4 = new PdfPTable(3);
                pdata4.WidthPercentage = 100;
                pdata4.HorizontalAlignment = 0;
                PdfPCell xmarker5 = new PdfPCell();
                xmarker5.VerticalAlignment = Element.ALIGN_LEFT;
                if (cm.DocumentExists(d5Object.recAttachments, "TLP"))
                {
                    xmarker5.AddElement(new Paragraph(" X", footerHeaderFont));
                }
                else
                {
                    xmarker5.AddElement(new Paragraph(" ", footerHeaderFont));
                }

                PdfPCell regletter5 = new PdfPCell();
                regletter5.VerticalAlignment = Element.ALIGN_LEFT;
                regletter5.AddElement(new Paragraph(" 5.", footerHeaderFont));

                PdfPCell descriptor5 = new PdfPCell();
                descriptor5.VerticalAlignment = Element.ALIGN_LEFT;
                descriptor5.AddElement(new Paragraph(" Translation of priority document(s)", footerHeaderFont));
                descriptor5.Border = 0;

                pdata4.AddCell(xmarker5);
                pdata4.AddCell(regletter5);
                pdata4.AddCell(descriptor5);

                float[] pcolWidths5 = new float[] { 5, 5, 90 };
                pdata4.SetWidths(pcolWidths5);
                d5Document.Add(pdata4);

                //Assignment of priority rights
                PdfPTable pdata5 = new PdfPTable(3);
                pdata5.WidthPercentage = 100;
                pdata5.HorizontalAlignment = 0;
                PdfPCell xmarker6 = new PdfPCell();
                xmarker6.VerticalAlignment = Element.ALIGN_LEFT;
                // Item 6 is ticked when either of the two codes is reported present.
                if (cm.DocumentExists(d5Object.recAttachments, "AIV") || cm.DocumentExists(d5Object.recAttachments, "ASS"))
                {
                    xmarker6.AddElement(new Paragraph(" X", footerHeaderFont));
                }
                else
                {
                    xmarker6.AddElement(new Paragraph(" ", footerHeaderFont));
                }

                PdfPCell regletter6 = new PdfPCell();
                regletter6.VerticalAlignment = Element.ALIGN_LEFT;
                regletter6.AddElement(new Paragraph(" 6.", footerHeaderFont));

                PdfPCell descriptor6 = new PdfPCell();
                descriptor6.VerticalAlignment = Element.ALIGN_LEFT;
                descriptor6.AddElement(new Paragraph(" Assignment of priority rights.", footerHeaderFont));
                descriptor6.Border = 0;

                pdata5.AddCell(xmarker6);
                pdata5.AddCell(regletter6);
                pdata5.AddCell(descriptor6);

                float[] pcolWidths6 = new float[] { 5, 5, 90 };
                pdata5.SetWidths(pcolWidths6);
                d5Document.Add(pdata5);

                //Declaration and power of attorney
                PdfPTable prioritydocReg = new PdfPTable(3);
                prioritydocReg.WidthPercentage = 100;
                prioritydocReg.HorizontalAlignment = 0;
                PdfPCell xmarker7 = new PdfPCell();
                xmarker7.VerticalAlignment = Element.ALIGN_LEFT;

                if (cm.DocumentExists(d5Object.recAttachments, "D3D"))
                {
                    xmarker7.AddElement(new Paragraph(" X", footerHeaderFont));
                }
                else
                {
                    xmarker7.AddElement(new Paragraph(" ", footerHeaderFont));
                }

                PdfPCell regletter7 = new PdfPCell();
                regletter7.VerticalAlignment = Element.ALIGN_LEFT;
                regletter7.AddElement(new Paragraph(" 7.", footerHeaderFont));

                PdfPCell descriptor7 = new PdfPCell();
                descriptor7.VerticalAlignment = Element.ALIGN_LEFT;
                descriptor7.AddElement(new Paragraph(" Declaration and power of attorney on Form D3.", footerHeaderFont));
                descriptor7.Border = 0;

                prioritydocReg.AddCell(xmarker7);
                prioritydocReg.AddCell(regletter7);
                prioritydocReg.AddCell(descriptor7);

                float[] pcolWidths7 = new float[] { 5, 5, 90 };
                prioritydocReg.SetWidths(pcolWidths7);
                d5Document.Add(prioritydocReg);

                //Request for classification
                PdfPTable divdata1 = new PdfPTable(3);
                divdata1.WidthPercentage = 100;
                divdata1.HorizontalAlignment = 0;

                PdfPCell xmarker8 = new PdfPCell();
                xmarker8.VerticalAlignment = Element.ALIGN_LEFT;
                if (cm.DocumentExists(d5Object.recAttachments, "D9R"))
                {
                    xmarker8.AddElement(new Paragraph(" X", footerHeaderFont));
                }
                else
                {
                    xmarker8.AddElement(new Paragraph(" ", footerHeaderFont));
                }

                // In this row descriptor8 holds the item number and regletter8 the description,
                // the reverse of the pattern above. The cells are still added in tick, number,
                // text order, and the border is removed from the text cell.
                PdfPCell descriptor8 = new PdfPCell();
                descriptor8.VerticalAlignment = Element.ALIGN_LEFT;
                descriptor8.AddElement(new Paragraph(" 8.", footerHeaderFont));

                PdfPCell regletter8 = new PdfPCell();
                regletter8.VerticalAlignment = Element.ALIGN_LEFT;
                regletter8.AddElement(new Paragraph(" Request for classification on Form D9.", footerHeaderFont));
                regletter8.Border = 0;                

                divdata1.AddCell(xmarker8);
                divdata1.AddCell(descriptor8);
                divdata1.AddCell(regletter8);

                float[] divcolWidths = new float[] { 5, 5, 90 };
                divdata1.SetWidths(divcolWidths);
                d5Document.Add(divdata1);

                // The counter is incremented before it is printed, so numbering continues after
                // the eight fixed items. With two list entries, the extra rows are numbered 9 and
                // 10.
                int acdoccounter = 8;

                //Process Attachments
                if (recordAttachmentList != null)
                {
                    // Every listed entry gets a ticked row with its listDescription. An empty
                    // array adds no rows, just as a null one does.
                    foreach(var doc in recordAttachmentList)
                    {
                        acdoccounter++;

                        PdfPTable divdata2 = new PdfPTable(3);
                        divdata2.WidthPercentage = 100;
                        divdata2.HorizontalAlignment = 0;

                        PdfPCell xmarker9 = new PdfPCell();
                        xmarker9.VerticalAlignment = Element.ALIGN_LEFT;
                        xmarker9.AddElement(new Paragraph(" X", footerHeaderFont));

                        PdfPCell descriptor9 = new PdfPCell();
                        descriptor9.VerticalAlignment = Element.ALIGN_LEFT;
                        descriptor9.AddElement(new Paragraph(" " + acdoccounter.ToString() + ".", footerHeaderFont));

                        PdfPCell regletter9 = new PdfPCell();
                        regletter9.VerticalAlignment = Element.ALIGN_LEFT;
                        regletter9.AddElement(new Paragraph(" " + doc.listDescription, footerHeaderFont));
                        regletter9.Border = 0;

                        divdata2.AddCell(xmarker9);
                        divdata2.AddCell(descriptor9);
                        divdata2.AddCell(regletter9);

                        // The extra rows use the same 5:5:90 widths as the fixed items, so all
                        // checklist columns line up down the page.
                        float[] divcolWidths9 = new float[] { 5, 5, 90 };
                        divdata2.SetWidths(divcolWidths9);
                        d5Document.Add(divdata2);
                    }                    
                }

                d5Document.Add(new Paragraph(" ", spaceMaker));

                //Date and received stamp
                PdfPTable receiveTable = new PdfPTable(2);

                receiveTable.WidthPercentage = 100;
                receiveTable.HorizontalAlignment = 0;

                PdfPCell receiveField = new PdfPCell();
                receiveField.VerticalAlignment = Element.ALIGN_LEFT;
                // The dated line is built from applicationDate, not from the current date. The
                // footer added later uses the current date.
                receiveField.AddElement(new Paragraph(" Dated this " + cm.GetFormattedDay(d5Object.applicationDate) + " day of " + cm.CustomizeToFullDate(d5Object.applicationDate), headerFont));
                // With its border removed, this cell shows only its text, while the RECEIVED cell
                // beside it keeps its border as a box.
                receiveField.Border = 0;

                PdfPCell stampField = new PdfPCell();
                stampField.VerticalAlignment = Element.ALIGN_LEFT;
                Paragraph receiveLabel = new Paragraph("RECEIVED", footerHeaderFont);
                receiveLabel.Alignment = Element.ALIGN_CENTER;
                stampField.AddElement(receiveLabel);

                receiveTable.AddCell(receiveField);
                receiveTable.AddCell(stampField);
                float[] receiveWidths = new float[] { 50f, 50f };
                receiveTable.SetWidths(receiveWidths);
                d5Document.Add(receiveTable);

                //Official date stamp
                PdfPTable timeTable = new PdfPTable(2);

                timeTable.WidthPercentage = 100;
                timeTable.HorizontalAlignment = 0;

                // The left cell holds only a space and has no border, so the row shows a single
                // bordered box on the right half.
                PdfPCell timeField = new PdfPCell();
                timeField.VerticalAlignment = Element.ALIGN_LEFT;
                timeField.AddElement(new Paragraph(" ", footerHeaderFont));
                timeField.Border = 0;

                PdfPCell timeFieldVal = new PdfPCell();
                timeFieldVal.VerticalAlignment = Element.ALIGN_LEFT;
                Paragraph timeLabel = new Paragraph("Official Date Stamp", footerHeaderFont);
                timeLabel.Alignment = Element.ALIGN_CENTER;
                timeFieldVal.AddElement(timeLabel);

                timeTable.AddCell(timeField);
                timeTable.AddCell(timeFieldVal);
                float[] timeWidths = new float[] { 50f, 50f };
                timeTable.SetWidths(timeWidths);
                d5Document.Add(timeTable);

                //Signatures
                PdfPTable pDocTable = new PdfPTable(2);

                pDocTable.WidthPercentage = 100;
                pDocTable.HorizontalAlignment = 0;

                PdfPCell signField = new PdfPCell();
                signField.VerticalAlignment = Element.ALIGN_LEFT;
                // The signature text is printed in 9-point bold above a dotted line with the
                // applicant caption under it.
                signField.AddElement(new Paragraph(cm.GetDecodedText(d5Object.class4Signature), detailsFont));
                signField.AddElement(new Paragraph(" ................................................................", footerHeaderFont));
                signField.AddElement(new Paragraph("                 Signature of Applicant(s)", footerHeaderFont));

                signField.Border = 0;

                PdfPCell officerField = new PdfPCell();
                officerField.VerticalAlignment = Element.ALIGN_LEFT;
                // The 3-point spacer puts a small gap above the dotted officer line in the
                // right-hand cell.
                officerField.AddElement(new Paragraph("  ", spaceMaker));
                Paragraph officerLabel = new Paragraph(".............................................", footerHeaderFont);
                officerLabel.Alignment = Element.ALIGN_CENTER;
                officerField.AddElement(officerLabel);
                Paragraph officerLabel2 = new Paragraph("Registrar of Patents", footerHeaderFont);
                officerLabel2.Alignment = Element.ALIGN_CENTER;
                officerField.AddElement(officerLabel2);

                pDocTable.AddCell(signField);
                pDocTable.AddCell(officerField);
                float[] pDocWidths = new float[] { 50f, 50f };
                pDocTable.SetWidths(pDocWidths);
                d5Document.Add(pDocTable);

                // These two closing lines are plain paragraphs added after the last table,
                // left-aligned at the default margins.
                d5Document.Add(new Paragraph("This is returned to the applicant's", footerHeaderFont));
                d5Document.Add(new Paragraph("address for service as acknowledgement of late lodging of documents.", footerHeaderFont));

                #endregion

                //Close the Document
                d5Document.Close();

                #region Write Watermark

                // Reading starts only after the document is closed, because closing is what
                // finishes writing the temporary file.
                PdfReader tReader = new PdfReader(dataSetpath + filePath + "T.pdf");
                // Create truncates an existing file of the same name, so none of its bytes remain.
                FileStream tFileStream = new FileStream(dataSetpath + filePath + ".pdf", FileMode.Create);
                // The stamper copies every page of the temporary file into the final stream.
                // Anything drawn on its content layers is added to those copies.
                PdfStamper tStamp = new PdfStamper(tReader, tFileStream);

                //i = 1 as page number start from 1  
                for (int i = 1; i <= tReader.NumberOfPages; i++)
                {
                    // Using the rotated page size makes the centre point match the page as
                    // displayed. For portrait A4, 595 by 842 points, the centre is about (297.5,
                    // 421).
                    Rectangle pageRect = tReader.GetPageSizeWithRotation(i);
                    // Under content is drawn beneath the form's own content, so the watermark
                    // stays behind the tables and text.
                    PdfContentByte waterMarkCb = tStamp.GetUnderContent(i);
                    // The watermark uses the standard Helvetica Bold font at 60 points with the
                    // CP1252 encoding and is not embedded.
                    waterMarkCb.SetFontAndSize(BaseFont.CreateFont(BaseFont.HELVETICA_BOLD, BaseFont.CP1252, false), 60);

                    // A graphics state with 0.3 fill opacity makes the grey watermark text 30
                    // percent opaque.
                    PdfGState gState = new PdfGState();
                    gState.FillOpacity = 0.3f;
                    waterMarkCb.SetGState(gState);
                    waterMarkCb.SetColorFill(BaseColor.GRAY);

                    waterMarkCb.BeginText();
                    // The first argument, 1, centres the text on the given point. The last
                    // argument rotates it 45 degrees, so the text runs diagonally through the
                    // middle of each page.
                    waterMarkCb.ShowTextAligned(1, "CLIENT GENERATED", pageRect.Width / 2, pageRect.Height / 2, 45);
                    waterMarkCb.EndText();

                    //footer table
                    PdfWriter tWriter = PdfWriter.GetInstance(d5Document, tFileStream);

                    // The footer is a one-column table with a single relative width.
                    PdfPTable tFooter = new PdfPTable(new float[] { 1F });
                    tFooter.DefaultCell.Border = 0;
                    tFooter.WidthPercentage = 100;
                    tFooter.HorizontalAlignment = 1;

                    // WriteSelectedRows places a table at an absolute position and needs
                    // TotalWidth set. WidthPercentage plays no part in that call.
                    tFooter.TotalWidth = 300F;
                    PdfPCell footerCell = new PdfPCell();

                    // The footer date is the moment of generation. It is formatted as yyyy-MM-dd
                    // before being passed to the cm date methods.
                    footerCell.AddElement(new Paragraph("This document has been generated by CALVIVAN on this " + cm.GetFormattedDay(System.DateTime.Now.ToString("yyyy-MM-dd")) + " day of " + cm.CustomizeToFullDate(System.DateTime.Now.ToString("yyyy-MM-dd")), headerFont));
                    footerCell.AddElement(new Paragraph(" ", headerFont));
                    // The page counter comes from the loop index and the reader's page count. A
                    // two-page file shows "Page 1 of 2" and then "Page 2 of 2". The leading spaces
                    // push the text to the right within the cell.
                    footerCell.AddElement(new Paragraph("                                             Page " + i.ToString() + " of " + tReader.NumberOfPages.ToString(), headerFont));

                    footerCell.Border = 0;
                    tFooter.AddCell(footerCell);

                    iTextSharp.text.Rectangle page = tReader.GetPageSize(i);

                    // Rows 0 to -1 means all rows. The table's top-left corner goes 147 points
                    // from the left edge and 100 points up from the bottom. On a 595-point-wide A4
                    // page, (595 - 300) / 2 is about 147, so the 300-point table sits centred.
                    tFooter.WriteSelectedRows(0, -1, 147, 100, waterMarkCb);
                }
                // Closing the stamper is what writes the stamped pages, so it comes before the
                // file stream and reader are closed.
                tStamp.Close();
                tFileStream.Close();
                tReader.Close();

                #endregion

                // The temporary file is removed only after the reader has been closed.
                System.IO.File.Delete(dataSetpath + filePath + "T.pdf");

                // The value stored is the file-system path built from the setting and the name,
                // not a web address.
                pdfResponse.documentURL = dataSetpath + filePath + ".pdf";
                pdfResponse.noError = true;
            }
            catch (Exception erdoc)
            {
                // Only the exception message is kept. documentURL is emptied so callers can rely
                // on noError alone.
                pdfResponse.noError = false;
                pdfResponse.errorMessage = erdoc.Message;
                pdfResponse.documentURL = "";
            }
            return pdfResponse;
        }

        /// <summary>
        /// A null argument gives an empty string. name, address and countryCode are always written,
        /// one per line. town, zipCode, phone, fax and email are skipped only when they equal "". A
        /// null phone, fax or email is not equal to "", so it still produces a line with just its
        /// prefix.
        /// </summary>
        private String AddressToString(ApplicantObject p_addressForService)
        {
            String returnStr = "";

            StringBuilder stringBuilder = new StringBuilder();
            if (p_addressForService != null)
            {
                stringBuilder.AppendLine(p_addressForService.name);
                stringBuilder.AppendLine(p_addressForService.address);
                // An empty town is left out entirely, so no blank line appears between address and
                // countryCode.
                if (p_addressForService.town != "")
                    stringBuilder.AppendLine(p_addressForService.town);
                stringBuilder.AppendLine(p_addressForService.countryCode);
                if (p_addressForService.zipCode != "")
                    stringBuilder.AppendLine(p_addressForService.zipCode);
                if (p_addressForService.phone != "")
                    stringBuilder.AppendLine("Phone :" + p_addressForService.phone);
                if (p_addressForService.fax != "")
                    stringBuilder.AppendLine("Fax :" + p_addressForService.fax);
                if (p_addressForService.email != "")
                    stringBuilder.AppendLine("Email :" + p_addressForService.email);
            }

            // AppendLine ends every line with Environment.NewLine, so a non-null address comes
            // back with a trailing line break.
            returnStr += stringBuilder.ToString();

            return returnStr;
        }

        /// <summary>
        /// Produces day/month/year with the day and month padded to two digits. For example, day 5
        /// and month 3 become 05 and 03. The year is not padded.
        /// </summary>
        private String CustomizeDate(String unformattedDate)
        {
            String formattedDate = "";
            try
            {
                // DateTime.Parse uses the current culture's date rules, so the same input string
                // can parse differently on another culture. It is parsed three times, once per
                // part.
                formattedDate = DateTime.Parse(unformattedDate).Day.ToString("D2") + "/" + DateTime.Parse(unformattedDate).Month.ToString("D2") + "/" + DateTime.Parse(unformattedDate).Year.ToString();
            }
            catch (Exception e)
            {
                // Null, empty or unparseable input throws inside Parse, and the caller gets an
                // empty string instead.
                formattedDate = "";
            }
            return formattedDate;
        }

        /// <summary>
        /// Each association is prefixed with ";", and CleanUpValues then drops the first character.
        /// For example, entries A and B become ";A;B" and then "A;B". A null or empty array gives
        /// "". A null element throws out of this method.
        /// </summary>
        private String FormatAssociation(AssociationsObject[] assocList)
        {
            String associationStr = "";
            if (assocList != null)
            {
                if (assocList.Length != 0)
                {
                    for (int i = 0; i < assocList.Length; i++)
                    {
                        associationStr = associationStr + ";" + assocList[i].association;
                    }
                }
            }
            return CleanUpValues(associationStr);
        }

        /// <summary>
        /// Removes the first character of any non-empty string, whatever it is. Callers must
        /// therefore start the value with a separator: ";A" becomes "A", but "AB" would become "B".
        /// </summary>
        private String CleanUpValues(String unCleanValue)
        {
            String cleanValue = "";
            if (!String.IsNullOrEmpty(unCleanValue))
            {
                cleanValue = unCleanValue.Remove(0, 1);
            }
            return cleanValue;
        }

        /// <summary>
        /// Gives a two-digit day, the English month name and the year, separated by spaces, so day
        /// 5 of month 3 starts "05 March". Parsing follows the same culture rules as CustomizeDate,
        /// and a failure returns "".
        /// </summary>
        private String CustomizeToFullDate(String unformattedDate)
        {
            String formattedDate = "";
            try
            {
                formattedDate = DateTime.Parse(unformattedDate).Day.ToString("D2") + " " + GetFullMonth(DateTime.Parse(unformattedDate).Month) + " " + DateTime.Parse(unformattedDate).Year.ToString();
            }
            catch (Exception e)
            {
                formattedDate = "";
            }
            return formattedDate;
        }

        /// <summary>
        /// Maps 1 through 12 to English month names and any other value to "". A parsed DateTime
        /// month always falls in 1 to 12, so calls from CustomizeToFullDate always get a name.
        /// </summary>
        private String GetFullMonth(int p_month)
        {
            String formattedMonth = "";
            switch (p_month)
            {
                case 1:
                    formattedMonth = "January";
                    break;
                case 2:
                    formattedMonth = "February";
                    break;
                case 3:
                    formattedMonth = "March";
                    break;
                case 4:
                    formattedMonth = "April";
                    break;
                case 5:
                    formattedMonth = "May";
                    break;
                case 6:
                    formattedMonth = "June";
                    break;
                case 7:
                    formattedMonth = "July";
                    break;
                case 8:
                    formattedMonth = "August";
                    break;
                case 9:
                    formattedMonth = "September";
                    break;
                case 10:
                    formattedMonth = "October";
                    break;
                case 11:
                    formattedMonth = "November";
                    break;
                case 12:
                    formattedMonth = "December";
                    break;
            }
            return formattedMonth;
        }

        /// <summary>
        /// The "0.00" format rounds to two decimal places and uses the current culture's decimal
        /// separator. For example, 3.14159 gives "3.14" and 2.5 gives "2.50".
        /// </summary>
        private String DecimalFormat(double myNumber)
        {
            String formattedStr = "";
            try
            {
                formattedStr = myNumber.ToString("0.00");
            }
            catch (Exception e)
            {
                // If formatting throws, the fixed text "0.00" is returned in place of the number.
                formattedStr = "0.00";
            }
            return formattedStr;
        }
    }
}
