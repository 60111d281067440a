using System.Windows.Forms;
using MultiLang;
using Plugin_DOPS_300.DataTypes;

namespace Plugin_DOPS_300.Forms.Components
{
    /// <summary>
    /// Configuration page "Informationen": the info block stored with the configuration (names of
    /// the measuring point, plant, block, KKS, configuration), and who saved it last and when.
    /// It shows no values of the configuration itself.
    /// </summary>
    public class UserControlInfoPanel : UserControlConfigPage
    {
        private readonly Label labelLastSave = new Label();

        public UserControlInfoPanel()
        {
            AddText("ConfigName", ml.ml_string(932, "Konfigurationsname"), 40);
            AddText("NameOfMeasuring", ml.ml_string(933, "Messstelle"), 32);
            AddText("Plant", ml.ml_string(934, "Anlage"), 32);
            AddText("Block", ml.ml_string(73, "Block"), 32);
            AddText("NameKKS", ml.ml_string(146, "KKS/RDS-PP"), 64);

            labelLastSave.AutoSize = true;
            panel.Controls.Add(labelLastSave);
        }

        public override bool setData(MMS6370ConfigData confData, bool bMonitorData = false)
        {
            return true;
        }

        public override bool getData(MMS6370ConfigData confData)
        {
            return true;
        }

        public void setInfoData(MMS6370InfoData infoData)
        {
            if (infoData == null) return;
            ShowAll(infoData);

            string user = "";
            try
            {
                user = infoData.User;
            }
            catch (System.NullReferenceException)
            {
            }
            labelLastSave.Text = infoData.LastSaveTime.Ticks == 0 ? "" :
                string.Format(ml.ml_string(935, "Zuletzt gespeichert: {0:g} von {1}"), infoData.LastSaveTime, user);
        }

        public void getInfoData(MMS6370InfoData infoData)
        {
            if (infoData == null) return;
            ReadAll(infoData);
        }
    }
}
