/*
 * LED states: colours, plus question, invisible and error.
 */
using System.Windows.Forms;

namespace Plugin_DOPS_200.Forms.Components
{
    public enum Led
    {
        GREY,
        YELLOW,
        GREEN,
        ORANGE,
        RED,
        QUESTION,
        INVISIBLE,
        ERROR
    }
}
