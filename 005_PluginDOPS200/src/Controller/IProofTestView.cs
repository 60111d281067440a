/*
 * Contract for the proof test view: it registers its ProofTestController and turns the proof test
 * and the report on or off.
 */
using System.Windows.Forms;


using MultiLang;

using Plugin_DOPS_200.Core;
using Plugin_DOPS_200.Controller;
namespace Plugin_DOPS_200.Controller
{
    public interface IProofTestView
    {
        void AddListener(ProofTestController controller);
        void EnableProofTest(bool bEnable);
        void EnableReport(bool bEnable);
    }
}
