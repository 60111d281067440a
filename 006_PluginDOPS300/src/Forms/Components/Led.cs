using System.Windows.Forms;


namespace Plugin_DOPS_300.Forms.Components
{
    /// <summary>
    /// Types of the different LED states for UI
    /// </summary>
    public enum Led { GREY, YELLOW, GREEN, ORANGE, RED, QUESTION, INVISIBLE, ERROR, BLUE, Off = GREY }
}
