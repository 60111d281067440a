/*
 * Contracts between a rack controller and its views. The controller exposes enable flags, info
 * text and the current selection, handles a selection within a Project, and moves or deletes.
 * Views register through AddView and can be asked to show and select a module by key.
 */
using JalsaLia.Modules;
using MultiLang;

namespace GalvaRel.Configuration
{
    public interface IRackControler
    {
        bool EditEnable { get; set; }
        bool MoveLeftEnable { get; }
        bool MoveRightEnable { get; }
        bool DeleteEnable { get; }
        string InfoText { get; }
        int Selection { get; set; }
        ModuleKey SelKey { get; }

        void AddView(IRackView view);
        void HandleSelection(Project project, ModuleKey selKey);
        void MoveRight();
        void MoveLeft();
        void Delete();
    }

    public interface IRackView
    {
        void showModulePanelAndSelectInTree(ModuleKey key);
    }

}
