/*
 * View contract for the proof-test screen, tied to the concrete ProofTestController.
 */
using System;

namespace Plugin_DOPS_300.Controller
{
    public interface IProofTestView
    {
        void AddListener(ProofTestController controller);

        void EnableProofTest(Boolean bEnable);
        void EnableReport(Boolean bEnable);
    }
}
