/*
 * Shows a print job's settings header as a tree and lets the user pick which layers the preview
 * draws. SetLines takes the job's lines, keeps them for getContentArray, reads the header entries
 * tagged "; H<code>_" with '&'-separated values plus the "; filament used" lines, and fills fixed
 * category nodes, adding a filament cost total at the end. The ShowMode, ShowMinLayer,
 * ShowMaxLayer and MaxLayer properties keep the layer fields, the two numeric boxes and the two
 * sliders in step, and report changes through contentChangedEvent. The save and start buttons,
 * drag-and-drop loading, the wait form and the time line in the statistics node route their work
 * to Main.main, Main.conn and Main.wait.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BrisaRo.model;
using BrisaRo.view.utils;
using BrisaRo.Properties;

namespace BrisaRo.view
{
    public partial class GarrotroEditor : UserControl
    {
        /// <summary>
        /// The start-job button, which SetButtonState enables or disables and whose click starts
        /// the print through Main.main.
        /// </summary>
        public ButtonWithCustomAlignmentClass button2;
        private ContentChangedEvent onContentChanged;
        public bool autopreview = true;
        /// <summary>
        /// Countdown read by timer_Tick: while it is above zero, each tick lowers it by one and the
        /// event fires on the tick that reaches zero, and Changed fires at once only while it is
        /// zero.
        /// </summary>
        private int changedCounter = 0;
        private int _maxLayer = 0;
        private int _showMode; // 0 = all,1 = only active, 2 = range
        private int _showMinLayer = 0;
        private int _showMaxLayer = 0;
        public double printingTime;
        /// <summary>
        /// The job lines last passed to SetLines; ClearLines empties this list and getContentArray
        /// hands out this same instance.
        /// </summary>
        private List<GCodeShort> lines;
        
        /// <summary>
        /// Builds the designer controls first, because translate writes to the radio buttons they
        /// create.
        /// </summary>
        public GarrotroEditor()
        {
            InitializeComponent();
            this.lines = new List<GCodeShort>();
            // Subscribes to the host's language change and also applies the current language right
            // away, so the labels are correct before any change event arrives.
            Main.main.languageChanged += new languageChangedEvent(this.translate);
            this.translate();
        }

        

        /// <summary>
        /// Sets only the three layer-mode radio labels from translation keys; every other caption
        /// keeps its designer text.
        /// </summary>
        private void translate()
        {
            this.radioShowAll.Text = Trans.T("L_SHOW_COMPLETE_CODE");
            this.radioShowLayerRange.Text = Trans.T("L_SHOW_LAYER_RANGE");
            this.radioShowSingleLayer.Text = Trans.T("L_SHOW_SINGLE_LAYER");
        }

        /// <summary>
        /// The mode index comes from the radio button Tags "0", "1" and "2" through
        /// radioShowMode_Click; the event fires only when the value really changes.
        /// </summary>
        public int ShowMode
        {
            get
            {
                return _showMode;
            }
            set
            {
                if (value != _showMode)
                {
                    _showMode = value;
                    if (onContentChanged != null) onContentChanged();
                }
            }
        }
        /// <summary>
        /// Clamps the value to 0..MaxLayer, then mirrors it into the numeric box and slider, and in
        /// single-layer mode or when it passes the top layer it pulls ShowMaxLayer along. Example:
        /// range mode with min 3 and max 5, setting 8 gives min 8 and max 8; in single-layer mode,
        /// setting 4 gives min 4 and max 4.
        /// </summary>
        public int ShowMinLayer
        {
            get
            {
                return _showMinLayer;
            }
            set
            {
                if (value < 0) value = 0;
                if (value > _maxLayer) value = MaxLayer;
                if (value != _showMinLayer)
                {
                    // The field is stored before the controls are updated, so their ValueChanged
                    // handlers call back into this setter with an equal value and the != check
                    // ends the loop.
                    _showMinLayer = value;
                    numericShowMinLayer.Value = value;
                    sliderShowFirstLayer.Value = value;
                    if (_showMode == 1 || _showMinLayer > _showMaxLayer) // lowest layer to display changed, update max layer
                    {
                        _showMaxLayer = value;
                        numericShowMaxLayer.Value = value;
                        sliderShowMaxLayer.Value = value;
                    }
                    // No notification in show-all mode (0), where the layer limits change nothing
                    // the handler is told about.
                    if (_showMode != 0 && onContentChanged != null) onContentChanged();
                }
            }
        }
        /// <summary>
        /// Mirror of ShowMinLayer: clamps to 0..MaxLayer, updates both controls, and in
        /// single-layer mode or when the value drops below the lower bound it moves ShowMinLayer to
        /// the same value. Example: range mode with min 6 and max 9, setting 2 gives min 2 and max
        /// 2.
        /// </summary>
        public int ShowMaxLayer
        {
            get
            {
                return _showMaxLayer;
            }
            set
            {
                if (value < 0) value = 0;
                if (value > _maxLayer) value = MaxLayer;
                if (value != _showMaxLayer)
                {
                    // Stored before touching the controls for the same reason as in ShowMinLayer:
                    // the handlers feed the value back and the equality check stops the recursion.
                    _showMaxLayer = value;
                    numericShowMaxLayer.Value = value;
                    sliderShowMaxLayer.Value = value; 
                    if (_showMode == 1 || _showMaxLayer < _showMinLayer)
                    {
                        _showMinLayer = value;
                        numericShowMinLayer.Value = value;
                        sliderShowFirstLayer.Value = value;
                    }
                    if (_showMode != 0 && onContentChanged != null) onContentChanged();
                }
            }
        }
        /// <summary>
        /// Highest layer the selectors can reach; the setter widens or narrows all four controls
        /// and then writes the stored min and max back into them, raising no change event.
        /// </summary>
        public int MaxLayer
        {
            get
            {
                return _maxLayer;
            }
            set
            {
                if (value != _maxLayer)
                {
                    _maxLayer = value;
                    // The Maximum values are set before the Values are written again, so each
                    // control gets its new range first.
                    numericShowMinLayer.Maximum = _maxLayer;
                    numericShowMaxLayer.Maximum = _maxLayer;
                    sliderShowFirstLayer.Maximum = _maxLayer;
                    sliderShowMaxLayer.Maximum = _maxLayer;
                    numericShowMinLayer.Value = _showMinLayer;
                    numericShowMaxLayer.Value = _showMaxLayer;
                    sliderShowFirstLayer.Value = _showMinLayer;
                    sliderShowMaxLayer.Value = _showMaxLayer;

                }
            }
        }

        /// <summary>
        /// Custom accessors wrap the private delegate so the class itself can test it for null and
        /// invoke it while outside code can only add or remove handlers.
        /// </summary>
        public event ContentChangedEvent contentChangedEvent
        {
            add
            {
                onContentChanged += value;
            }
            remove
            {
                onContentChanged -= value;
            }
        }
        // Для отображения кол-ва потраченного пластика
        static bool ContainsFilamentUsed(GCodeShort gc)
        {
            if (GCodeCompressed.enc.GetString(gc.text).Contains("; filament used"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Resets the panel and the preview: drops the stored lines and tree nodes, removes the
        /// last preview model if any, clears the job visual and asks the 3D view to redraw.
        /// </summary>
        public void ClearLines()
        {
            this.lines.Clear();
            this.ParamsTree.Nodes.Clear();
            // Guarded by the count check because RemoveLast on an empty list would throw.
            if (Main.main.jobPreview.models.Count > 0) Main.main.jobPreview.models.RemoveLast();
            Main.main.jobVisual.Clear();
            Main.main.threedview.UpdateChanges();
        }
        
        // Для выбора и вывода нужных параметров из массива строк кода
        public void SetLines(List<GCodeShort> _lines) 
        {
            // Slots 0 to 29 take the decoded header lines and slot 30 and below take the ";
            // filament used" lines.
            string[] gCode = new string[31];
            this.ParamsTree.Nodes.Clear();
            this.lines.Clear();
            try
            {
                this.lines.AddRange(_lines);
                // With 31 lines or fewer the tree stays empty, but the buttons are still updated
                // after the try block.
                if (this.lines.Count > 31)
                {
                    for (int i = 0; i < 30; i++)
                    {
                        gCode[i] = GCodeCompressed.enc.GetString(lines[i + 2].text);
                    }
                    // FindLast is used here only as an existence test; FindAll below gathers every
                    // matching line in file order.
                    if (this.lines.FindLast(ContainsFilamentUsed) != null)
                    {
                        List<GCodeShort> gc = lines.FindAll(ContainsFilamentUsed);
                        int k = 30;
                        foreach (GCodeShort str in gc)
                        {
                            // Writes the matches from slot 30 downward, so the first match sits in
                            // slot 30 and the second in 29; the Reverse further on puts them back
                            // in file order.
                            gCode[k--] = GCodeCompressed.enc.GetString(str.text);
                        }
                    }
                    else
                    {
                        gCode[30] = string.Empty;
                    }
                    string detailName;
                    string[] nozzleDiameters = { };
                    string[] filamentNames = { };
                    string[] flowRates = { };
                    string[] firstLayerTemps = { };
                    string[] otherLayerTemps = { };
                    string[] firstLayerBedTemps = { };
                    string[] otherLayerBedTemps = { };
                    string[] filamentPrices = { };
                    string[] filamentTypes = { };
                    Encoding enc;
                    TreeNode detailsNode = null;
                    // The root caption is the window title with the basicTitle plus " - " prefix
                    // removed. Example: title "Host - part1" and basicTitle "Host" give "Деталь:
                    // part1".
                    this.ParamsTree.Nodes.Add("Деталь: " + Main.main.Title.Remove(0, (Main.main.basicTitle + " - ").Length));
                    // The eight categories are added in a fixed order and all later code reaches
                    // them as Nodes[0].Nodes[0] to Nodes[7], so inserting or reordering one shifts
                    // every entry that follows.
                    this.ParamsTree.Nodes[0].Nodes.Add("Cопла");
                    this.ParamsTree.Nodes[0].Nodes.Add("Пластики");
                    this.ParamsTree.Nodes[0].Nodes.Add("Качество печати");
                    this.ParamsTree.Nodes[0].Nodes.Add("Заполнение детали");
                    this.ParamsTree.Nodes[0].Nodes.Add("Время отключения подогрева стола");
                    this.ParamsTree.Nodes[0].Nodes.Add("Поддержка");
                    this.ParamsTree.Nodes[0].Nodes.Add("Охлаждение");
                    this.ParamsTree.Nodes[0].Nodes.Add("Статистика задания");
                    this.ParamsTree.Nodes[0].Expand();
                    // Array.Find returns the first matching slot; the trailing underscore in the
                    // prefix keeps "; H1_" from also matching "; H13_" and the like.
                    detailName = Array.Find(gCode, element => element.StartsWith("; H1_", StringComparison.Ordinal));
                    if (detailName != null)
                    {
                        // Substring(5) drops the five-character "; H1_" prefix and the rest splits
                        // into one value per nozzle.
                        nozzleDiameters = detailName.Substring(5).Split('&');
                        this.ParamsTree.Nodes[0].Nodes[0].Text += " «";
                        int j = 0;
                        foreach (string value in nozzleDiameters)
                        {
                            j++;
                            // Builds "1:0.4 мм 2:0.4 мм " with numbers counted from 1; the
                            // trailing space is cut on the next line before the closing quote is
                            // added.
                            this.ParamsTree.Nodes[0].Nodes[0].Text += j.ToString() + ":" + value + " мм ";
                        }
                        this.ParamsTree.Nodes[0].Nodes[0].Text = this.ParamsTree.Nodes[0].Nodes[0].Text.Remove(this.ParamsTree.Nodes[0].Nodes[0].Text.Length - 1);
                        this.ParamsTree.Nodes[0].Nodes[0].Text += "»";
                        // detailsNode is set only when the nozzle entry exists, so the layer
                        // height and width lines below attach to the nozzle node only in that
                        // case.
                        detailsNode = this.ParamsTree.Nodes[0].Nodes[0];
                    }
                    if (detailsNode != null)
                    {
                        // The two-digit codes use six-character prefixes, hence Substring(6).
                        detailName = Array.Find(gCode, element => element.StartsWith("; H13_", StringComparison.Ordinal));
                        if (detailName != null)
                        {
                            detailName = "Высота первого слоя «" + detailName.Substring(6) + " мм»";
                            detailsNode.Nodes.Add(detailName);
                        }
                        detailName = Array.Find(gCode, element => element.StartsWith("; H11_", StringComparison.Ordinal));
                        if (detailName != null)
                        {
                            detailName = "Высота остальных слоев «" + detailName.Substring(6) + " мм»";
                            detailsNode.Nodes.Add(detailName);
                        }
                        detailName = Array.Find(gCode, element => element.StartsWith("; H14_", StringComparison.Ordinal));
                        if (detailName != null)
                        {
                            detailName = "Ширина нити первого слоя «" + detailName.Substring(6) + " мм»";
                            detailsNode.Nodes.Add(detailName);
                        }
                        detailName = Array.Find(gCode, element => element.StartsWith("; H12_", StringComparison.Ordinal));
                        if (detailName != null)
                        {
                            detailName = "Ширина нити остальных слоев «" + detailName.Substring(6) + " мм»";
                            detailsNode.Nodes.Add(detailName);
                        }
                        if (detailsNode.Text.Contains("пользовательские"))
                        {
                            detailsNode.ExpandAll();
                        }
                    }
                    detailName = Array.Find(gCode, element => element.StartsWith("; H2_", StringComparison.Ordinal));
                    if (detailName != null)
                    {
                        // Each filament name is stored as Base64 of Windows-1251 text, decoded
                        // with that code page so Cyrillic names display correctly.
                        filamentNames = detailName.Substring(5).Split('&');
                        enc = Encoding.GetEncoding(1251);
                        foreach (string encodedName in filamentNames)
                        {
                            this.ParamsTree.Nodes[0].Nodes[1].Nodes.Add("Пластик «" + enc.GetString(Convert.FromBase64String(encodedName)) + "»");
                        }
                        // The filament nodes added here, in H2 order, are the parents for the
                        // per-filament values of H21 to H27, which attach to them by the same
                        // index i.
                        this.ParamsTree.Nodes[0].Nodes[1].Expand();
                    }
                    detailName = Array.Find(gCode, element => element.StartsWith("; H21_", StringComparison.Ordinal));
                    if (detailName != null)
                    {
                        flowRates = detailName.Substring(6).Split('&');
                        int i = 0;
                        foreach (string value in flowRates)
                        {
                            detailName = "Коэффициент подачи «" + value + "»";
                            // The i-th value of each list goes under the i-th filament node, so
                            // the values are expected to follow the order of the H2 names.
                            this.ParamsTree.Nodes[0].Nodes[1].Nodes[i++].Nodes.Add(detailName);
                        }
                    }
                    detailName = Array.Find(gCode, element => element.StartsWith("; H22_", StringComparison.Ordinal));
                    if (detailName != null)
                    {
                        firstLayerTemps = detailName.Substring(6).Split('&');
                        int i = 0;
                        foreach (string value in firstLayerTemps)
                        {
                            detailName = "Температура экструдера для первого слоя «" + value + " °С»";
                            this.ParamsTree.Nodes[0].Nodes[1].Nodes[i++].Nodes.Add(detailName);
                        }
                    }
                    detailName = Array.Find(gCode, element => element.StartsWith("; H23_", StringComparison.Ordinal));
                    if (detailName != null)
                    {
                        otherLayerTemps = detailName.Substring(6).Split('&');
                        int i = 0;
                        foreach (string value in otherLayerTemps)
                        {
                            detailName = "Температура экструдера для остальных слоев «" + value + " °С»";
                            this.ParamsTree.Nodes[0].Nodes[1].Nodes[i++].Nodes.Add(detailName);
                        }
                    }
                    detailName = Array.Find(gCode, element => element.StartsWith("; H24_", StringComparison.Ordinal));
                    if (detailName != null)
                    {
                        firstLayerBedTemps = detailName.Substring(6).Split('&');
                        int i = 0;
                        foreach (string value in firstLayerBedTemps)
                        {
                            detailName = "Температура стола для первого слоя «" + value + " °С»";
                            this.ParamsTree.Nodes[0].Nodes[1].Nodes[i++].Nodes.Add(detailName);
                        }
                    }
                    detailName = Array.Find(gCode, element => element.StartsWith("; H25_", StringComparison.Ordinal));
                    if (detailName != null)
                    {
                        otherLayerBedTemps = detailName.Substring(6).Split('&');
                        int i = 0;
                        foreach (string value in otherLayerBedTemps)
                        {
                            // Values of 1 or below are shown as 0 °C. Example: "&1" shows "0 °С"
                            // for the second filament, "60" shows "60 °С".
                            if (Convert.ToInt32(value) > 1)
                            {
                                detailName = "Температура стола для остальных слоев «" + value + " °С»";
                            }
                            else
                            {
                                detailName = "Температура стола для остальных слоев «0 °С»";
                            }
                            this.ParamsTree.Nodes[0].Nodes[1].Nodes[i++].Nodes.Add(detailName);
                        }
                    }
                    detailName = Array.Find(gCode, element => element.StartsWith("; H26_", StringComparison.Ordinal));
                    if (detailName != null)
                    {
                        filamentPrices = detailName.Substring(6).Split('&');
                        int i = 0;
                        foreach (string value in filamentPrices)
                        {
                            // Parsed with Main.main.provider so the decimal separator matches the
                            // one used when writing the header.
                            float f = Convert.ToSingle(value, Main.main.provider);
                            if (f > 0)
                            {
                                detailName = "Цена пластика за 1 кг «" + value + " руб.»";
                                this.ParamsTree.Nodes[0].Nodes[1].Nodes[i].Nodes.Add(detailName);
                            }
                            // i advances even when a price is skipped, so later prices still
                            // attach to the right filament.
                            i++;
                        }
                    }
                    detailName = Array.Find(gCode, element => element.StartsWith("; H27_", StringComparison.Ordinal));
                    if (detailName != null)
                    {
                        filamentTypes = detailName.Substring(6).Split('&');
                        int i = 0; int iType;
                        foreach (string value in filamentTypes)
                        {
                            iType = Convert.ToInt32(value);
                            // Only indices inside the FilamentName array bounds produce a line;
                            // any other value is skipped while i still moves on.
                            if( iType >= Filament.FilamentName.GetLowerBound(0) && iType <= Filament.FilamentName.GetUpperBound(0))
                            {
                                detailName = "Тип пластика «" + Filament.FilamentName[iType] + "»";
                                this.ParamsTree.Nodes[0].Nodes[1].Nodes[i].Nodes.Add(detailName);
                            }
                            i++;
                        }
                    }
                    detailName = Array.Find(gCode, element => element.StartsWith("; H3_", StringComparison.Ordinal));
                    if (detailName != null)
                    {
                        // The speed is added to the caption of the quality category itself, not as
                        // a child node.
                        this.ParamsTree.Nodes[0].Nodes[2].Text += " «" + detailName.Substring(5) + " мм/сек»";
                    }
                    // detailsNode is cleared so the quality sub-entries below attach only when H31
                    // is present.
                    detailsNode = null;
                    detailName = Array.Find(gCode, element => element.StartsWith("; H31_", StringComparison.Ordinal));
                    if (detailName != null)
                    {
                        // Convert.ToBoolean reads "True" or "False" text; true means default
                        // settings, false means custom ones.
                        if (Convert.ToBoolean(detailName.Substring(6)))
                        {
                            detailName = "по умолчанию";
                        }
                        else
                        {
                            detailName = "пользовательские";
                        }
                        detailsNode = ParamsTree.Nodes[0].Nodes[2].Nodes.Add("Дополнительные параметры «" + detailName + "»");
                        this.ParamsTree.Nodes[0].Nodes[2].Expand();
                    }
                    if (detailsNode != null)
                    {
                        detailName = Array.Find(gCode, element => element.StartsWith("; H32_", StringComparison.Ordinal));
                        if (detailName != null)
                        {
                            detailName = "Толщина оболочки детали «" + detailName.Substring(6) + " мм»";
                            detailsNode.Nodes.Add(detailName);
                        }
                        detailName = Array.Find(gCode, element => element.StartsWith("; H33_", StringComparison.Ordinal));
                        if (detailName != null)
                        {
                            if (Convert.ToBoolean(detailName.Substring(6)))
                            {
                                detailName = "есть";
                            }
                            else
                            {
                                detailName = "нет";
                            }
                            detailsNode.Nodes.Add("Автоматическая коррекция толщины оболочки «" + detailName + "»");
                        }
                        detailName = Array.Find(gCode, element => element.StartsWith("; H34_", StringComparison.Ordinal));
                        if (detailName != null)
                        {
                            detailName = "Мин. площадь сплошной заливки «" + detailName.Substring(6) + "  мм²»";
                            detailsNode.Nodes.Add(detailName);
                        }
                        detailName = Array.Find(gCode, element => element.StartsWith("; H35_", StringComparison.Ordinal));
                        if (detailName != null)
                        {
                            detailName = "Коэффициент подачи для натягивания \"мостов\" «" + detailName.Substring(6) + "»";
                            detailsNode.Nodes.Add(detailName);
                        }
                        detailName = Array.Find(gCode, element => element.StartsWith("; H36_", StringComparison.Ordinal));
                        if (detailName != null)
                        {
                            if (Convert.ToBoolean(detailName.Substring(6)))
                            {
                                detailName = "есть";
                            }
                            else
                            {
                                detailName = "нет";
                            }
                            detailsNode.Nodes.Add("Обрамление детали «" + detailName + "»");
                        }
                        detailName = Array.Find(gCode, element => element.StartsWith("; H37_", StringComparison.Ordinal));
                        if (detailName != null)
                        {
                            if (Convert.ToBoolean(detailName.Substring(6)))
                            {
                                detailName = "есть";
                            }
                            else
                            {
                                detailName = "нет";
                            }
                            detailsNode.Nodes.Add("Дополнительное заполнение зазоров «" + detailName + "»");
                        }
                        // Custom settings are expanded in full so they are visible at once, while
                        // default ones stay collapsed.
                        if (detailsNode.Text.Contains("пользовательские"))
                        {
                            detailsNode.ExpandAll();
                        }
                    }
                    detailName = Array.Find(gCode, element => element.StartsWith("; H4_", StringComparison.Ordinal));
                    if (detailName != null)
                    {
                        this.ParamsTree.Nodes[0].Nodes[3].Text += " «" + detailName.Substring(5) + " %»";
                    }
                    detailName = Array.Find(gCode, element => element.StartsWith("; H7_", StringComparison.Ordinal));
                    if (detailName != null)
                    {
                        // The minutes select the Russian plural form: 0 gives "сразу", 1 gives "1
                        // минуту", 2 to 4 give "минуты" and 5 to 10 give "минут". Example: 3 gives
                        // "через 3 минуты".
                        int time = int.Parse(detailName.Substring(5));
                        switch (time)
                        {
                            case 0:
                                detailName = "сразу";
                                break;
                            case 1:
                                detailName = "через 1 минуту";
                                break;
                            case 2:
                            case 3:
                            case 4:
                                detailName = String.Format("через {0} минуты", time);
                                break;
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 9:
                            case 10:
                                detailName = String.Format("через {0} минут", time);
                                break;
                        }
                        this.ParamsTree.Nodes[0].Nodes[4].Text += " «" + detailName + "»";
                    }
                    detailName = Array.Find(gCode, element => element.StartsWith("; H5_", StringComparison.Ordinal));
                    if (detailName != null)
                    {
                        if (Convert.ToBoolean(detailName.Substring(5)))
                        {
                            detailName = "есть";
                        }
                        else
                        {
                            detailName = "нет";
                        }
                        this.ParamsTree.Nodes[0].Nodes[5].Text += " «" + detailName + "»";
                    }
                    // detailName still holds the result of the H5 block, so the support
                    // sub-entries are shown only when support is on; if H5 is absent detailName is
                    // null and the block is skipped.
                    if (detailName == "есть")
                    {
                        detailsNode = null;
                        detailName = Array.Find(gCode, element => element.StartsWith("; H51_", StringComparison.Ordinal));
                        if (detailName != null)
                        {
                            if (Convert.ToBoolean(detailName.Substring(6)))
                            {
                                detailName = "по умолчанию";
                            }
                            else
                            {
                                detailName = "пользовательские";
                            }
                            detailsNode = ParamsTree.Nodes[0].Nodes[5].Nodes.Add("Дополнительные параметры «" + detailName + "»");
                            this.ParamsTree.Nodes[0].Nodes[5].Expand();
                        }

                        if (detailsNode != null)
                        {
                            detailName = Array.Find(gCode, element => element.StartsWith("; H52_", StringComparison.Ordinal));
                            if (detailName != null)
                            {
                                detailName = "Угол наклона детали для поддержки «" + detailName.Substring(6) + " °»";
                                detailsNode.Nodes.Add(detailName);
                            }

                            detailName = Array.Find(gCode, element => element.StartsWith("; H53_", StringComparison.Ordinal));
                            if (detailName != null)
                            {
                                detailName = "Угол между деталью и поддержкой «" + detailName.Substring(6) + " °»";
                                detailsNode.Nodes.Add(detailName);
                            }
                            detailName = Array.Find(gCode, element => element.StartsWith("; H54_", StringComparison.Ordinal));
                            if (detailName != null)
                            {
                                detailName = "Шаг поддержки «" + detailName.Substring(6) + " мм»";
                                detailsNode.Nodes.Add(detailName);
                            }
                            if (detailsNode.Text.Contains("пользовательские"))
                            {
                                detailsNode.ExpandAll();
                            }
                        }
                    }

                    // Cooling only adds "есть" or "нет" to its category caption and has no
                    // sub-entries.
                    detailName = Array.Find(gCode, element => element.StartsWith("; H6_", StringComparison.Ordinal));
                    if (detailName != null)
                    {
                        if (Convert.ToBoolean(detailName.Substring(5)))
                        {
                            detailName = "есть";
                        }
                        else
                        {
                            detailName = "нет";
                        }
                        this.ParamsTree.Nodes[0].Nodes[6].Text += " «" + detailName + "»";
                    }
                    // Reversing the slots filled from index 30 downward gives the filament-used
                    // lines back in file order, so line k pairs with the k-th filament name and
                    // price.
                    string[] filamentUsed = Array.FindAll(gCode, element => element.StartsWith("; filament used", StringComparison.Ordinal)).Reverse().ToArray();
                    if (filamentUsed != null)
                    {
                        string[] names = null;
                        string[] price = null;
                        string[] types = null;
                        // Each Find result is used without a null test, so a missing entry throws
                        // here and the catch leaves that array and the ones after it null.
                        // Example: with H26 absent, names is filled while price and types stay
                        // null, so lengths are shown but no cost.
                        try
                        {
                            names = Array.Find(gCode, element => element.StartsWith("; H2_", StringComparison.Ordinal)).Substring(5).Split('&');
                            price = Array.Find(gCode, element => element.StartsWith("; H26_", StringComparison.Ordinal)).Substring(6).Split('&');
                            types = Array.Find(gCode, element => element.StartsWith("; H27_", StringComparison.Ordinal)).Substring(6).Split('&');
                        }
                        catch
                        {
                        }
                        enc = Encoding.GetEncoding(1251);
                        int k = 0;
                        float totalCost = 0;
                        foreach (string usedLine in filamentUsed)
                        {
                            // A line such as "; filament used = 1234.5mm (10.2cm3)" splits into
                            // six tokens: token 4 is the length with "mm" and token 5 the volume
                            // in brackets.
                            string[] usedParts = usedLine.Split(' ');
                            if (usedParts.Length == 6 && names != null)
                            {
                                detailsNode = ParamsTree.Nodes[0].Nodes[7].Nodes.Add("Пластик «" + enc.GetString(Convert.FromBase64String(names[k])) + "»");
                                // Substring cuts the last two characters: "1234.5mm" becomes
                                // "1234.5".
                                detailsNode.Nodes.Add("Длина пластика «" + usedParts[4].Substring(0, usedParts[4].Length - 2) + " мм»");
                                // Skips the "(" and the last four characters "cm3)": "(10.2cm3)",
                                // of length 9, gives Substring(1, 4) = "10.2".
                                detailsNode.Nodes.Add("Объем пластика «" + usedParts[5].Substring(1, usedParts[5].Length - 5) + " см³»");
                                if (price != null)
                                {
                                    // Price and volume are parsed with the host's number format
                                    // provider, the same as the values shown above.
                                    float pricePerKg = Convert.ToSingle(price[k], Main.main.provider);
                                    float volume = Convert.ToSingle(usedParts[5].Substring(1, usedParts[5].Length - 5), Main.main.provider);
                                    if (types != null)
                                    {
                                        int iType;
                                        iType = Convert.ToInt32(types[k]);
                                        if( iType >= Filament.FilamentName.GetLowerBound(0) && iType <= Filament.FilamentName.GetUpperBound(0))
                                            switch (iType)
                                            {
                                            //PLA                                           
                                            // Cost adds price times a type factor times volume
                                            // over 1,000,000. Example: price 1000, PLA factor
                                            // 1050, volume 10.2 gives 1000 × 1050 × 10.2 / 1000000
                                            // = 10.71.
                                            case (int)FilamentType.ftPLA: totalCost += pricePerKg * 1050F * volume / 1000000; break;
                                            case (int)FilamentType.ftABS: totalCost += pricePerKg * 1250F * volume / 1000000; break;
                                            // Filament types outside the listed cases add nothing,
                                            // so their cost is left out of the total.
                                            default: break;
                                        }
                                    }
                                }
                            }
                            // k moves on for every filament-used line, matched or not, so it stays
                            // the index into names, price and types.
                            k++;
                        }
                        // The cost line appears only when at least one filament added a positive
                        // amount, and it is formatted with two decimals.
                        if (totalCost > 0)
                            ParamsTree.Nodes[0].Nodes[7].Nodes.Add("Стоимость пластика «" + totalCost.ToString("F2", Main.main.provider) + " руб.»");                        
                    }
                }
            }
            catch (OutOfMemoryException)
            {
                // Only out-of-memory is caught here; the message tells the user the file can be
                // saved to an SD card and printed on the printer directly.
                MessageBox.Show("Произошла ошибка выделения памяти. Вы можете сохранить полученный файл на SD-карту и запустить печать непосредственно на принтере. Файл находится в папке программы.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error); 
            }
            gCode = null;
            // Whether or not parsing finished, listeners are notified, saving is enabled and the
            // start button follows the connection state.
            Changed();
            this.button1.Enabled = true;
            SetButtonState(Main.conn.connected);
        }
        /* Установить состояние активности кнопки вывода на печать*/
        public void SetButtonState(bool state)
        {
            // The start button is enabled only when the printer is connected, a job is loaded
            // (button1 enabled by SetLines) and the last job start did not fail.
            if(state && this.button1.Enabled && Main.conn.job.mode != (int)Garrotro.jobmodes.start_failed)
                this.button2.Enabled = true; 
            else
                this.button2.Enabled = false;
        }

        /// <summary>
        /// The designer sets the timer to 500 ms, so each tick lowers changedCounter by one and a
        /// value of n delays the event by about n half-seconds.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            if (changedCounter > 0)
            {
                changedCounter--;
                if (changedCounter == 0 && onContentChanged != null) onContentChanged();
            }
        }

        /// <summary>
        /// Fires at once only when no timer countdown is pending; otherwise the event is left to
        /// the tick that reaches zero.
        /// </summary>
        private void Changed()
        {
            if (changedCounter == 0 && onContentChanged != null) onContentChanged();
        }

        // сохранить задание
        private void toolSave_Click(object sender, EventArgs e)
        {
            // The default file name is the window title minus the basicTitle plus " - " prefix,
            // the same name shown at the tree root.
            Main.main.saveJobDialog.FileName = Main.main.Title.Remove(0, (Main.main.basicTitle + " - ").Length);
            if (Main.main.saveJobDialog.ShowDialog() == DialogResult.OK)
            {
                // The write form runs modally and is disposed by the using block; GCodeSaved is
                // set once it closes.
                using (FileWriteForm f = new FileWriteForm(Main.main.saveJobDialog.FileName,Main.main.applIndex))
                {
                    f.ShowDialog();
                }
                Main.main.GCodeSaved = true;
            }
        }

        public List<GCodeShort> getContentArray()
        {
            // Returns the stored list itself, so changes made by the caller show up in this panel.
            return this.lines;
        }


        /* Для обновления оставшегося времени печати */
        public void UpdateTime(string time)
        {
            // Adds the estimated time line to the statistics node if it has no children or its
            // last child is not already one, so only the first call adds it; exceptions are
            // swallowed, so calling before the tree is built does nothing.
            try
            {
                if (this.ParamsTree.Nodes[0].Nodes[7].Nodes.Count == 0 || !this.ParamsTree.Nodes[0].Nodes[7].Nodes[this.ParamsTree.Nodes[0].Nodes[7].Nodes.Count - 1].Text.Contains("Ориентировочное время печати «"))
                {
                    this.ParamsTree.Nodes[0].Nodes[7].Nodes.Add("Ориентировочное время печати «" + time + "»");
                    this.ParamsTree.Nodes[0].Nodes[7].Expand();
                }
            }
            catch
            {
            }
        }
        public void ShowMess(string str)
        {
            // The wait form is given the text, started and then shown with Main.main as its owner;
            // CloseWaitForm stops and hides it.
            Main.wait.SetTextAndStart(str);
            Main.wait.Show(Main.main);
        }

        public void CloseWaitForm()
        {
            Main.wait.Stop();
            Main.wait.Hide();
        }

        // Показать или скрыть дополнительные части кода
        private void radioShowMode_Click(object sender, EventArgs e)
        {
            // The Tag of each radio button holds its mode as text ("0" all, "1" single layer, "2"
            // range) and is parsed into ShowMode.
            ShowMode = int.Parse((string)((RadioButton)sender).Tag);
        }

        private void numericShowMinLayer_ValueChanged(object sender, EventArgs e)
        {
            // Goes through the property, which clamps the value and keeps the slider and the upper
            // bound consistent.
            ShowMinLayer = (int)numericShowMinLayer.Value;
        }

        private void numericShowMaxLayer_ValueChanged(object sender, EventArgs e)
        {
            ShowMaxLayer = (int)numericShowMaxLayer.Value;
        }

        // Переопределить цвета пунктов дерева
        private void ParamsTree_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // Text is split at '-'; the part before the first dash is drawn in red, and the part
            // after it, if any, in green right after the measured width of the first. Example:
            // "A-B" draws "A" red followed by "B" green; any third part is not drawn.
            string[] textParts = e.Node.Text.Split('-');
            e.Graphics.DrawString(textParts[0], this.Font, Brushes.Red, e.Bounds.Location);
            if (textParts.Length > 1)
            {
                Point p = e.Bounds.Location;
                p.X += (int)e.Graphics.MeasureString(textParts[0], this.Font).Width;
                e.Graphics.DrawString(textParts[1], this.Font, Brushes.Green, p);
            }
        }


        private void button2_Click(object sender, EventArgs e)
        {
            Main.main.StartPrintJob();
        }

        private void ParamsTree_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted, shown as a copy; anything else is refused before
            // DragDrop is raised.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }
        private void ParamsTree_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] load = (string[])e.Data.GetData(DataFormats.FileDrop);
                try
                {
                    foreach (string file in load)
                    {
                        // The extension check runs on a lower-cased copy so ".GCODE" also matches,
                        // while the original path is passed to the loader.
                        string lf = file.ToLower();
                        if (lf.EndsWith(".gcode") || lf.EndsWith(".plg") || lf.EndsWith(".g") || lf.EndsWith(".gco"))
                        {
                            // Each matching file is loaded in turn; an exception ends the loop and
                            // its message is shown, and the files after it are not loaded.
                            Main.main.LoadGCodeOrSTL(file);
                        }
                    }
                }
                catch (Exception ee)
                {
                    MessageBox.Show(ee.Message);
                }
            }
        }

        private void GarrotroEditor_Load(object sender, EventArgs e)
        {
             // Expands the root on load when the tree already has nodes.
             if (this.ParamsTree.Nodes.Count > 0)
                 this.ParamsTree.Nodes[0].Expand();
        }

        private void sliderShowFirstLayer_ValueChanged(object sender, EventArgs e)
        {
            // The sliders take the same path as the numeric boxes, so both kinds of control stay
            // in step through the properties.
            ShowMinLayer = sliderShowFirstLayer.Value;
        }

        private void sliderShowMaxLayer_ValueChanged(object sender, EventArgs e)
        {
            ShowMaxLayer = sliderShowMaxLayer.Value;
        }

        /// <summary>
        /// Both buttons share this handler and the MouseLeave one, which swap the hover and normal
        /// background images.
        /// </summary>
        private void button1_MouseEnter(object sender, EventArgs e)
        {
            (sender as Button).BackgroundImage = Resources.verhnie_navedenie;
        }

        private void button1_MouseLeave(object sender, EventArgs e)
        {
            (sender as Button).BackgroundImage = Resources.verhnie_normal;
        }

        private void button1_EnabledChanged(object sender, EventArgs e)
        {

        }
        
    }
}
