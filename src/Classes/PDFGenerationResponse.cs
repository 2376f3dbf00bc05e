namespace TorteVik.Classes
{
    /// <summary>
    /// What a PDF generator answers: the path of the PDF it wrote, or the error that stopped it.
    /// </summary>
    public class PDFGenerationResponse
    {
        public bool noError;
        public string errorMessage;
        public string documentURL;
    }
}
