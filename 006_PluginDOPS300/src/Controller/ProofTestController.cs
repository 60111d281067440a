using System;
using JalsaLia;
using Plugin_DOPS_300.Core;
using Plugin_DOPS_300.DataTypes;

namespace Plugin_DOPS_300.Controller
{
    /// <summary>
    /// Runs the proof test of a module for its view: queues the command, and when the module has
    /// acknowledged it, lets the user record the result in a service report.
    /// </summary>
    public class ProofTestController
    {
        /// <summary>
        /// Marks the answer to this controller's proof test command.
        /// </summary>
        private const int PROOF_TEST_CMD_ID = 1106;

        private readonly Module _module;
        private readonly IProofTestView _view;

        public ProofTestController(Module module, IProofTestView view)
        {
            _module = module;
            _view = view;
            _view.AddListener(this);
            _module.TelegramEvent += module_TelegramEvent;

            _view.EnableProofTest(true);
            _view.EnableReport(false);
        }

        public Module Module
        {
            get { return _module; }
        }

        public void StartProofTest()
        {
            _view.EnableProofTest(false);
            _view.EnableReport(false);
            _module.Commands.AddCommand(M6Comands.M6_PROOFTEST, 1, PROOF_TEST_CMD_ID);
        }

        public void CreateReport()
        {
            _module.guiCreateServiceReport();
        }

        /// <summary>
        /// Stops listening to the module (when the view closes).
        /// </summary>
        public void Close()
        {
            _module.TelegramEvent -= module_TelegramEvent;
        }

        private void module_TelegramEvent(object sender, EventArgs e, Data_3_0 data)
        {
            if (data.CmdID != PROOF_TEST_CMD_ID) return;
            _view.EnableProofTest(true);
            _view.EnableReport(true);
        }
    }
}
