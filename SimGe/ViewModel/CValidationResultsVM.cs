namespace SimGe.ViewModel
{
    /// <summary>
    /// The text of a validation or import, shown in a dialog.
    /// </summary>
    public class CValidationResultsVM
    {
        public string ResultText { get; private set; }

        public CValidationResultsVM(string resultText)
        {
            ResultText = resultText;
        }
    }
}
