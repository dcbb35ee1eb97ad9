/*
 * Names the wizard's exit statuses and its three pages, numbered from zero.
 */
namespace SimGe
{
    public enum WizardExitStatus
    {
        Ok = 0,
        Cancel = 1,
    }

    public enum WizardPages
    {
        CreateProjectPage = 0,
        CreateScenarioPage = 1,
        ImportFOMPage = 2,
    }
}
