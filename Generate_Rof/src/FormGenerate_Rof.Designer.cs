using System.Windows.Forms;

namespace EvnoMex
{
    partial class FormGenerate_Rof
    {
        private System.ComponentModel.IContainer components = null;

        private Label label_PathInp;
        private TextBox textBox_NameInp;
        private Button button_FileInp;
        private Label label_NameInp;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private OpenFileDialog openFileDialog_InpFile;
        private StatusStrip statusStrip1;
        private ToolStripProgressBar toolStripProgressBar1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private TabControl tabControl1;
        private TabPage tabPage_InpFile;
        private TabPage tabPage_Rain;
        private GroupBox groupBoxRainData;
        private TabPage tabPage_Parameters;
        private ComboBox comboBox_PathInp;
        private CheckBox checkBox_PT;
        private CheckBox checkBox_PF;
        private CheckBox checkBox_IA;
        private CheckBox checkBox_CN;
        private CheckBox checkBox_TC;
        private Label labelUserValue;
        private Label labelFromInp;
        private Button buttonGenerateRof;
        private Label labelTSU;
        private TextBox textBox_OutTS;
        private Label label_RofTimeStep;
        private GroupBox groupBox2;
        private Label labelPTUnits;
        private Label label_TCUnits;
        private TextBox textBox_PT;
        private TextBox textBox_PF;
        private TextBox textBox_IA;
        private TextBox textBox_CN;
        private TextBox textBox_TC;
        private GroupBox groupBox3;
        private TextBox textBoxRainFile;
        private ComboBox comboBoxRainFile;
        private Label labelRainFilePath;
        private Button buttonRainFile;
        private Label labelRainFileName;
        private OpenFileDialog openFileDialog_RainFile;
        private GroupBox groupBox1;
        private CheckBox checkBoxReport;
        private CheckBox checkBoxDat;
        private RadioButton radioButtonFile;
        private RadioButton radioButtonExisting;
        private GroupBox groupBoxExisting;
        private ComboBox comboBoxExisting;
        private GroupBox groupBoxFile;
        private Label labelExisting;
        private Label labelTimeWarning;
        private Label labelTSType;
        private Label labelFileType;

    }
}
