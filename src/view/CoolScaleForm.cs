/*
 * Keeps a model's per-axis scale factors and its millimetre extents in step, so the user can
 * resize it either by typing a factor or by typing a size. Factor boxes feed x_val_ValueChanged
 * and size boxes feed width_val_ValueChanged. Both call UpdateScale_AND_Dimensions with a flag for
 * which kind changed and an axis index. That method recomputes the cached XScale..ZSize fields, writes
 * the factors into the model's Scale, and rewrites the boxes of the other kind with their handlers
 * detached so the write does not run the update again. Each handler then lands the model, places
 * it, and refreshes the composer and view.
 */
namespace BrisaRo.view
{
    #region Using Directives

    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using OpenTK;

    using BrisaRo.model;
    using BrisaRo.view.utils;

    #endregion

    /// <summary>
    /// Holds the model being edited plus cached copies of its three factors and three extents.
    /// Every recomputation reads the old cached values and overwrites them, so the caches must stay
    /// equal to the model's Scale and to the boxes.
    /// </summary>
    public class CoolScaleForm : ChildFormClass
    {
        #region Constructors and Destructors

        /// <summary>
        /// count is only used to choose between centring this model (count of one) and calling
        /// Autoposition. The sizes are read from the model's current bounds and are treated as
        /// extents at the current factors.
        /// </summary>
        public CoolScaleForm(STL stl, int count)
        {
            this._stl = stl;
            this.XScale = this._stl.Scale.x;
            this.YScale = this._stl.Scale.y;
            this.ZScale = this._stl.Scale.z;
            this.XSize = this._stl.xMax - this._stl.xMin;
            this.YSize = this._stl.yMax - this._stl.yMin;
            this.ZSize = this._stl.zMax - this._stl.zMin;
            this._count = count;
            // InitializeComponent sets each box's Value before attaching its ValueChanged handler,
            // so building the form does not rescale the model.
            this.InitializeComponent();
            Main.Transformation = 4;
            Main.main.threedview.UpdateChanges();
        }

        #endregion

        #region Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void customCheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (customCheckBox1.Checked)
            {
                // The boxes stay attached to x_val_ValueChanged here, so each write that changes a
                // value runs the normal update path. X is written first, then Z and Y take X's
                // factor.
                y_val.Value = z_val.Value = x_val.Value = (decimal)this._stl.Scale.x;
                Main.Transformation = 4;
                Main.main.threedview.UpdateChanges();
            }
            else
            {
                // Each box is reset from the model's own factor; any box whose value changes goes
                // through x_val_ValueChanged with proportional mode now off.
                x_val.Value = (decimal)this._stl.Scale.x;
                y_val.Value = (decimal)this._stl.Scale.y;
                z_val.Value = (decimal)this._stl.Scale.z;
                Main.Transformation = 0;
                Main.main.threedview.UpdateChanges();
            }
        }

        /// <summary>
        /// Copies the cached factors and sizes into the six boxes without recomputing: each handler
        /// is detached, the value set within the box's range, then reattached. Setting Checked first can raise
        /// CheckedChanged, which writes the factor boxes through their attached handlers before the
        /// detached writes below.
        /// </summary>
        public void SetScaleValues()
        {
            customCheckBox1.Checked = this._stl.Scale.x == this._stl.Scale.y && this._stl.Scale.x == this._stl.Scale.z;
            // Removal with a new delegate instance works because delegates with the same target
            // and method compare equal.
            x_val.ValueChanged -= new EventHandler(x_val_ValueChanged);
            SetNumber(x_val, this.XScale);
            x_val.ValueChanged += new EventHandler(x_val_ValueChanged);
            y_val.ValueChanged -= new EventHandler(x_val_ValueChanged);
            SetNumber(y_val, this.YScale);
            y_val.ValueChanged += new EventHandler(x_val_ValueChanged);
            z_val.ValueChanged -= new EventHandler(x_val_ValueChanged);
            SetNumber(z_val, this.ZScale);
            z_val.ValueChanged += new EventHandler(x_val_ValueChanged);
            // The height, width and depth boxes map to the Z, X and Y axes, as in
            // width_val_ValueChanged.
            height_val.ValueChanged -= new EventHandler(width_val_ValueChanged);
            SetNumber(height_val, this.ZSize);
            height_val.ValueChanged += new EventHandler(width_val_ValueChanged);
            width_val.ValueChanged -= new EventHandler(width_val_ValueChanged);
            SetNumber(width_val, this.XSize);
            width_val.ValueChanged += new EventHandler(width_val_ValueChanged);
            depth_val.ValueChanged -= new EventHandler(width_val_ValueChanged);
            SetNumber(depth_val, this.YSize);
            depth_val.ValueChanged += new EventHandler(width_val_ValueChanged);
        }

        /// <summary>
        /// width_val, depth_val and height_val share these focus handlers, so a size box selects the
        /// same axis as its factor box. Of the three, only the X handler skips the change while
        /// proportional is checked.
        /// </summary>
        private void x_val_Enter(object sender, EventArgs e)
        {
            if (!customCheckBox1.Checked)
            {
                Main.Transformation = 1;
                Main.main.threedview.UpdateChanges();
            }
        }

        private void y_val_Enter(object sender, EventArgs e)
        {
            Main.Transformation = 2;
            Main.main.threedview.UpdateChanges();
        }

        private void z_val_Enter(object sender, EventArgs e)
        {
            Main.Transformation = 3;
            Main.main.threedview.UpdateChanges();
        }

        /// <summary>
        /// The axis is chosen by comparing the sender's Name, so a box whose Name no longer matches
        /// stops updating the model.
        /// </summary>
        private void x_val_ValueChanged(object sender, EventArgs e)
        {
            if ((sender as MyNumericUpDown).Name == "x_val")
            {
                this.UpdateScale_AND_Dimensions(false, this.customCheckBox1.Checked, 0);
            }
            if ((sender as MyNumericUpDown).Name == "y_val")
            {
                this.UpdateScale_AND_Dimensions(false, this.customCheckBox1.Checked, 1);
            }
            if ((sender as MyNumericUpDown).Name == "z_val")
            {
                this.UpdateScale_AND_Dimensions(false, this.customCheckBox1.Checked, 2);
            }

            // Land runs after the new factors are written to the model, so it uses the new size,
            // and placement then starts from the landed position.
            this._stl.Land();
            if (this._count == 1)
            {
                // A single model is centred on the middle of the print area: BedLeft 0 and
                // PrintAreaWidth 200 give x = 0 + 200 / 2 = 100.
                this._stl.Center(
                    Main.printerSettings.BedLeft + (Main.printerSettings.PrintAreaWidth / 2f),
                    Main.printerSettings.BedFront + (Main.printerSettings.PrintAreaDepth / 2f));
            }
            else
            {
                Main.main.stlComposer1.Autoposition();
            }

            // The composer is told about the changed model before the view is redrawn and the
            // dimension display updated.
            Main.main.stlComposer1.updateSTLState(this._stl);

            Main.main.threedview.UpdateChanges();
            Main.main.stlComposer1.UpdateSTLDimensions();
        }

        /// <summary>
        /// size_change true means a millimetre box changed and the factor is derived from it; false
        /// means a factor box changed and the size is derived. all_axis copies the edited axis's
        /// new factor to the other two and rescales their cached sizes. axis_type 0, 1 and 2 select
        /// X, Y and Z; any other value does nothing.
        /// </summary>
        private void UpdateScale_AND_Dimensions(bool size_change, bool all_axis, byte axis_type)
        {
            switch (axis_type)
            {
                #region case 0

                case 0:
                    if (size_change)
                    {
                        // New factor = new size × old factor / old size. With an old size of 50 at
                        // factor 1, typing 100 gives 100 × 1 / 50 = 2. XSize must still hold the
                        // old size, so this line must come before the next.
                        this.XScale = (float)width_val.Value * this.XScale / this.XSize;
                        this.XSize = (float)width_val.Value;
                        this.x_val.ValueChanged -= new EventHandler(this.x_val_ValueChanged);
                        // Written with its handler detached so this write does not run the update
                        // again with size_change false.
                        SetNumber(this.x_val, this.XScale);
                        this.x_val.ValueChanged += new EventHandler(this.x_val_ValueChanged);
                    }
                    else
                    {
                        // New size = new factor × (old size / old factor), the ratio being the
                        // extent at factor one: 80 mm at factor 2 is 40, so factor 3 gives 120 mm.
                        // XScale must still hold the old factor here.
                        this.XSize = (float)x_val.Value * (this.XSize / this.XScale);
                        this.XScale = (float)x_val.Value;
                        this.width_val.ValueChanged -= new EventHandler(this.width_val_ValueChanged);
                        SetNumber(this.width_val, this.XSize);
                        this.width_val.ValueChanged += new EventHandler(this.width_val_ValueChanged);
                    }

                    // The proportional block below reads this value back as the factor to spread
                    // to the other axes.
                    this._stl.Scale.x = this.XScale;
                    if (all_axis)
                    {
                        // The model still holds the old Y and Z factors, so dividing by them
                        // recovers the extent at factor one before multiplying by the new X
                        // factor: Y of 30 at 1.5 becomes 30 / 1.5 × 2 = 40.
                        this.YSize = (this.YSize / this._stl.Scale.y) * this._stl.Scale.x;
                        this.ZSize = (this.ZSize / this._stl.Scale.z) * this._stl.Scale.x;
                        // The Y and Z factors are overwritten only after both sizes are rescaled;
                        // doing this first would divide by the new factor.
                        this.YScale = this.ZScale = this._stl.Scale.y = this._stl.Scale.z = this._stl.Scale.x;
                        this.depth_val.ValueChanged -= new EventHandler(this.width_val_ValueChanged);
                        SetNumber(this.depth_val, this.YSize);
                        this.depth_val.ValueChanged += new EventHandler(this.width_val_ValueChanged);
                        this.height_val.ValueChanged -= new EventHandler(this.width_val_ValueChanged);
                        SetNumber(this.height_val, this.ZSize);
                        this.height_val.ValueChanged += new EventHandler(this.width_val_ValueChanged);
                        this.y_val.ValueChanged -= new EventHandler(this.x_val_ValueChanged);
                        SetNumber(this.y_val, this.YScale);
                        this.y_val.ValueChanged += new EventHandler(this.x_val_ValueChanged);
                        this.z_val.ValueChanged -= new EventHandler(this.x_val_ValueChanged);
                        SetNumber(this.z_val, this.ZScale);
                        this.z_val.ValueChanged += new EventHandler(this.x_val_ValueChanged);
                    }

                    break;

                #endregion

                #region case 1

                // Same steps as X, using depth_val as the size box and y_val as the factor box.
                case 1:
                    if (size_change)
                    {
                        this.YScale = (float)depth_val.Value * this.YScale / this.YSize;
                        this.YSize = (float)depth_val.Value;
                        this.y_val.ValueChanged -= new EventHandler(this.x_val_ValueChanged);
                        SetNumber(this.y_val, this.YScale);
                        this.y_val.ValueChanged += new EventHandler(this.x_val_ValueChanged);
                    }
                    else
                    {
                        this.YSize = (float)y_val.Value * (this.YSize / this.YScale);
                        this.YScale = (float)y_val.Value;
                        this.depth_val.ValueChanged -= new EventHandler(this.width_val_ValueChanged);
                        SetNumber(this.depth_val, this.YSize);
                        this.depth_val.ValueChanged += new EventHandler(this.width_val_ValueChanged);
                    }

                    this._stl.Scale.y = this.YScale;
                    if (all_axis)
                    {
                        this.XSize = (this.XSize / this._stl.Scale.x) * this._stl.Scale.y;
                        this.ZSize = (this.ZSize / this._stl.Scale.z) * this._stl.Scale.y;
                        this.XScale = this.ZScale = this._stl.Scale.x = this._stl.Scale.z = this._stl.Scale.y;
                        this.width_val.ValueChanged -= new EventHandler(this.width_val_ValueChanged);
                        SetNumber(this.width_val, this.XSize);
                        this.width_val.ValueChanged += new EventHandler(this.width_val_ValueChanged);
                        this.height_val.ValueChanged -= new EventHandler(this.width_val_ValueChanged);
                        SetNumber(this.height_val, this.ZSize);
                        this.height_val.ValueChanged += new EventHandler(this.width_val_ValueChanged);
                        this.x_val.ValueChanged -= new EventHandler(this.x_val_ValueChanged);
                        SetNumber(this.x_val, this.XScale);
                        this.x_val.ValueChanged += new EventHandler(this.x_val_ValueChanged);
                        this.z_val.ValueChanged -= new EventHandler(this.x_val_ValueChanged);
                        SetNumber(this.z_val, this.ZScale);
                        this.z_val.ValueChanged += new EventHandler(this.x_val_ValueChanged);
                    }

                    break;

                #endregion

                #region case 2

                // Same steps as X, using height_val as the size box and z_val as the factor box.
                case 2:
                    if (size_change)
                    {
                        this.ZScale = (float)height_val.Value * this.ZScale / this.ZSize;
                        this.ZSize = (float)height_val.Value;
                        this.z_val.ValueChanged -= new EventHandler(this.x_val_ValueChanged);
                        SetNumber(this.z_val, this.ZScale);
                        this.z_val.ValueChanged += new EventHandler(this.x_val_ValueChanged);
                    }
                    else
                    {
                        this.ZSize = (float)z_val.Value * (this.ZSize / this.ZScale);
                        this.ZScale = (float)z_val.Value;
                        this.height_val.ValueChanged -= new EventHandler(this.width_val_ValueChanged);
                        SetNumber(this.height_val, this.ZSize);
                        this.height_val.ValueChanged += new EventHandler(this.width_val_ValueChanged);
                    }

                    this._stl.Scale.z = this.ZScale;
                    if (all_axis)
                    {
                        // The model still holds the old Y and X factors here; they are replaced
                        // only on the next line, after both sizes are rescaled.
                        this.YSize = (this.YSize / this._stl.Scale.y) * this._stl.Scale.z;
                        this.XSize = (this.XSize / this._stl.Scale.x) * this._stl.Scale.z;
                        this.YScale = this.XScale = this._stl.Scale.y = this._stl.Scale.x = this._stl.Scale.z;
                        this.depth_val.ValueChanged -= new EventHandler(this.width_val_ValueChanged);
                        SetNumber(this.depth_val, this.YSize);
                        this.depth_val.ValueChanged += new EventHandler(this.width_val_ValueChanged);
                        this.width_val.ValueChanged -= new EventHandler(this.width_val_ValueChanged);
                        SetNumber(this.width_val, this.XSize);
                        this.width_val.ValueChanged += new EventHandler(this.width_val_ValueChanged);
                        this.y_val.ValueChanged -= new EventHandler(this.x_val_ValueChanged);
                        SetNumber(this.y_val, this.YScale);
                        this.y_val.ValueChanged += new EventHandler(this.x_val_ValueChanged);
                        this.x_val.ValueChanged -= new EventHandler(this.x_val_ValueChanged);
                        SetNumber(this.x_val, this.XScale);
                        this.x_val.ValueChanged += new EventHandler(this.x_val_ValueChanged);
                    }

                    break;

                #endregion
            }
        }

        /// <summary>
        /// Shared handler for the three millimetre boxes. After the recompute it runs the same
        /// land, place and refresh sequence as x_val_ValueChanged, so a change to one must be
        /// copied to the other.
        /// </summary>
        private void width_val_ValueChanged(object sender, EventArgs e)
        {
            if ((sender as MyNumericUpDown).Name == "width_val")
            {
                this.UpdateScale_AND_Dimensions(true, this.customCheckBox1.Checked, 0);
            }
            if ((sender as MyNumericUpDown).Name == "depth_val")
            {
                this.UpdateScale_AND_Dimensions(true, this.customCheckBox1.Checked, 1);
            }
            if ((sender as MyNumericUpDown).Name == "height_val")
            {
                this.UpdateScale_AND_Dimensions(true, this.customCheckBox1.Checked, 2);
            }

            this._stl.Land();
            if (this._count == 1)
            {
                this._stl.Center(
                    Main.printerSettings.BedLeft + (Main.printerSettings.PrintAreaWidth / 2f),
                    Main.printerSettings.BedFront + (Main.printerSettings.PrintAreaDepth / 2f));
            }
            else
            {
                Main.main.stlComposer1.Autoposition();
            }

            Main.main.stlComposer1.updateSTLState(this._stl);

            Main.main.threedview.UpdateChanges();
            Main.main.stlComposer1.UpdateSTLDimensions();
        }

        /// <summary>
        /// The checkbox's Checked is set before CheckedChanged is attached, so the dialog starts in
        /// proportional mode without running the checkbox handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.z_label = new System.Windows.Forms.Label();
            this.y_label = new System.Windows.Forms.Label();
            this.x_label = new System.Windows.Forms.Label();
            this.x_val = new BrisaRo.view.utils.MyNumericUpDown();
            this.y_val = new BrisaRo.view.utils.MyNumericUpDown();
            this.z_val = new BrisaRo.view.utils.MyNumericUpDown();
            this.ok_button = new BrisaRo.view.utils.CommonButton();
            this.customCheckBox1 = new BrisaRo.view.utils.CustomCheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.width_val = new BrisaRo.view.utils.MyNumericUpDown();
            this.height_label = new System.Windows.Forms.Label();
            this.width_label = new System.Windows.Forms.Label();
            this.depth_val = new BrisaRo.view.utils.MyNumericUpDown();
            this.depth_label = new System.Windows.Forms.Label();
            this.height_val = new BrisaRo.view.utils.MyNumericUpDown();
            this.main_panel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // main_panel
            // 
            this.main_panel.Controls.Add(this.groupBox2);
            this.main_panel.Controls.Add(this.groupBox1);
            this.main_panel.Controls.Add(this.customCheckBox1);
            this.main_panel.Controls.Add(this.ok_button);
            this.main_panel.Size = new System.Drawing.Size(552, 238);
            // 
            // z_label
            // 
            this.z_label.AutoSize = true;
            this.z_label.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.z_label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.z_label.Location = new System.Drawing.Point(351, 32);
            this.z_label.Name = "z_label";
            this.z_label.Size = new System.Drawing.Size(20, 16);
            this.z_label.TabIndex = 15;
            this.z_label.Text = "Z:";
            // 
            // y_label
            // 
            this.y_label.AutoSize = true;
            this.y_label.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.y_label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.y_label.Location = new System.Drawing.Point(219, 32);
            this.y_label.Name = "y_label";
            this.y_label.Size = new System.Drawing.Size(21, 16);
            this.y_label.TabIndex = 14;
            this.y_label.Text = "Y:";
            // 
            // x_label
            // 
            this.x_label.AutoSize = true;
            this.x_label.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.x_label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.x_label.Location = new System.Drawing.Point(86, 32);
            this.x_label.Name = "x_label";
            this.x_label.Size = new System.Drawing.Size(21, 16);
            this.x_label.TabIndex = 11;
            this.x_label.Text = "X:";
            // 
            // x_val
            // 
            this.x_val.BackColor = System.Drawing.Color.Transparent;
            this.x_val.DecimalPlaces = 2;
            this.x_val.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.x_val.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.x_val.Location = new System.Drawing.Point(110, 29);
            this.x_val.Margin = new System.Windows.Forms.Padding(0);
            this.x_val.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.x_val.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.x_val.Name = "x_val";
            this.x_val.Size = new System.Drawing.Size(60, 23);
            this.x_val.TabIndex = 16;
            this.x_val.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.x_val.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.x_val.ValueChanged += new System.EventHandler(this.x_val_ValueChanged);
            this.x_val.Enter += new System.EventHandler(this.x_val_Enter);
            // 
            // y_val
            // 
            this.y_val.BackColor = System.Drawing.Color.Transparent;
            this.y_val.DecimalPlaces = 2;
            this.y_val.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.y_val.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.y_val.Location = new System.Drawing.Point(243, 29);
            this.y_val.Margin = new System.Windows.Forms.Padding(0);
            this.y_val.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.y_val.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.y_val.Name = "y_val";
            this.y_val.Size = new System.Drawing.Size(60, 23);
            this.y_val.TabIndex = 17;
            this.y_val.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.y_val.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.y_val.ValueChanged += new System.EventHandler(this.x_val_ValueChanged);
            this.y_val.Enter += new System.EventHandler(this.y_val_Enter);
            // 
            // z_val
            // 
            this.z_val.BackColor = System.Drawing.Color.Transparent;
            this.z_val.DecimalPlaces = 2;
            this.z_val.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.z_val.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.z_val.Location = new System.Drawing.Point(374, 29);
            this.z_val.Margin = new System.Windows.Forms.Padding(0);
            this.z_val.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.z_val.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.z_val.Name = "z_val";
            this.z_val.Size = new System.Drawing.Size(60, 23);
            this.z_val.TabIndex = 18;
            this.z_val.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.z_val.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.z_val.ValueChanged += new System.EventHandler(this.x_val_ValueChanged);
            this.z_val.Enter += new System.EventHandler(this.z_val_Enter);
            // 
            // ok_button
            // 
            this.ok_button.BackgroundImage = global::BrisaRo.Properties.Resources.Button_centre;
            this.ok_button.ClickImage = null;
            this.ok_button.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ok_button.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.ok_button.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.ok_button.LeftImage = global::BrisaRo.Properties.Resources.Button_left_side;
            this.ok_button.Location = new System.Drawing.Point(431, 185);
            this.ok_button.Margin = new System.Windows.Forms.Padding(5, 6, 0, 0);
            this.ok_button.Name = "ok_button";
            this.ok_button.RightImage = global::BrisaRo.Properties.Resources.Button_right_side;
            this.ok_button.Size = new System.Drawing.Size(105, 38);
            this.ok_button.TabIndex = 19;
            this.ok_button.Text = "Применить";
            this.ok_button.UseVisualStyleBackColor = false;
            // 
            // customCheckBox1
            // 
            this.customCheckBox1.AutoSize = true;
            this.customCheckBox1.Checked = true;
            this.customCheckBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.customCheckBox1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.customCheckBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.customCheckBox1.Location = new System.Drawing.Point(16, 184);
            this.customCheckBox1.Name = "customCheckBox1";
            this.customCheckBox1.Size = new System.Drawing.Size(134, 19);
            this.customCheckBox1.TabIndex = 20;
            this.customCheckBox1.Text = "Пропорционально";
            this.customCheckBox1.UseVisualStyleBackColor = true;
            this.customCheckBox1.CheckedChanged += new System.EventHandler(this.customCheckBox1_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.y_val);
            this.groupBox1.Controls.Add(this.x_label);
            this.groupBox1.Controls.Add(this.y_label);
            this.groupBox1.Controls.Add(this.z_val);
            this.groupBox1.Controls.Add(this.z_label);
            this.groupBox1.Controls.Add(this.x_val);
            this.groupBox1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.groupBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.groupBox1.Location = new System.Drawing.Point(16, 98);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(520, 73);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "С использованием коэффициентов";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.width_val);
            this.groupBox2.Controls.Add(this.height_label);
            this.groupBox2.Controls.Add(this.width_label);
            this.groupBox2.Controls.Add(this.depth_val);
            this.groupBox2.Controls.Add(this.depth_label);
            this.groupBox2.Controls.Add(this.height_val);
            this.groupBox2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.groupBox2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.groupBox2.Location = new System.Drawing.Point(16, 13);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(520, 73);
            this.groupBox2.TabIndex = 22;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "С использованием габаритов";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.label3.Location = new System.Drawing.Point(483, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 16);
            this.label3.TabIndex = 21;
            this.label3.Text = "мм";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.label2.Location = new System.Drawing.Point(314, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 16);
            this.label2.TabIndex = 20;
            this.label2.Text = "мм";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.label1.Location = new System.Drawing.Point(142, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 16);
            this.label1.TabIndex = 19;
            this.label1.Text = "мм";
            // 
            // width_val
            // 
            this.width_val.BackColor = System.Drawing.Color.Transparent;
            this.width_val.DecimalPlaces = 2;
            this.width_val.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.width_val.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.width_val.Location = new System.Drawing.Point(81, 27);
            this.width_val.Margin = new System.Windows.Forms.Padding(0);
            this.width_val.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.width_val.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.width_val.Name = "width_val";
            this.width_val.Size = new System.Drawing.Size(60, 23);
            this.width_val.TabIndex = 17;
            this.width_val.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.width_val.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.width_val.ValueChanged += new System.EventHandler(this.width_val_ValueChanged);
            this.width_val.Enter += new System.EventHandler(this.x_val_Enter);
            // 
            // height_label
            // 
            this.height_label.AutoSize = true;
            this.height_label.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.height_label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.height_label.Location = new System.Drawing.Point(357, 32);
            this.height_label.Name = "height_label";
            this.height_label.Size = new System.Drawing.Size(65, 16);
            this.height_label.TabIndex = 11;
            this.height_label.Text = "Высота:";
            // 
            // width_label
            // 
            this.width_label.AutoSize = true;
            this.width_label.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.width_label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.width_label.Location = new System.Drawing.Point(12, 32);
            this.width_label.Name = "width_label";
            this.width_label.Size = new System.Drawing.Size(69, 16);
            this.width_label.TabIndex = 14;
            this.width_label.Text = "Ширина:";
            // 
            // depth_val
            // 
            this.depth_val.BackColor = System.Drawing.Color.Transparent;
            this.depth_val.DecimalPlaces = 2;
            this.depth_val.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.depth_val.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.depth_val.Location = new System.Drawing.Point(253, 27);
            this.depth_val.Margin = new System.Windows.Forms.Padding(0);
            this.depth_val.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.depth_val.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.depth_val.Name = "depth_val";
            this.depth_val.Size = new System.Drawing.Size(60, 23);
            this.depth_val.TabIndex = 18;
            this.depth_val.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.depth_val.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.depth_val.ValueChanged += new System.EventHandler(this.width_val_ValueChanged);
            this.depth_val.Enter += new System.EventHandler(this.y_val_Enter);
            // 
            // depth_label
            // 
            this.depth_label.AutoSize = true;
            this.depth_label.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.depth_label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.depth_label.Location = new System.Drawing.Point(185, 32);
            this.depth_label.Name = "depth_label";
            this.depth_label.Size = new System.Drawing.Size(69, 16);
            this.depth_label.TabIndex = 15;
            this.depth_label.Text = "Глубина:";
            // 
            // height_val
            // 
            this.height_val.BackColor = System.Drawing.Color.Transparent;
            this.height_val.DecimalPlaces = 2;
            this.height_val.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.height_val.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.height_val.Location = new System.Drawing.Point(422, 27);
            this.height_val.Margin = new System.Windows.Forms.Padding(0);
            this.height_val.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.height_val.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.height_val.Name = "height_val";
            this.height_val.Size = new System.Drawing.Size(60, 23);
            this.height_val.TabIndex = 16;
            this.height_val.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.height_val.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.height_val.ValueChanged += new System.EventHandler(this.width_val_ValueChanged);
            this.height_val.Enter += new System.EventHandler(this.z_val_Enter);
            // 
            // CoolScaleForm
            // 
            this.Caption = "Масштабировать объект";
            this.ClientSize = new System.Drawing.Size(562, 285);
            this.Name = "CoolScaleForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.main_panel.ResumeLayout(false);
            this.main_panel.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label z_label;

        private System.Windows.Forms.Label y_label;

        private System.Windows.Forms.Label x_label;

        private MyNumericUpDown z_val;

        private MyNumericUpDown y_val;

        private MyNumericUpDown x_val;

        private CustomCheckBox customCheckBox1;

        private BrisaRo.view.utils.CommonButton ok_button;

        private System.Windows.Forms.GroupBox groupBox1;

        private System.Windows.Forms.GroupBox groupBox2;

        private MyNumericUpDown width_val;

        private System.Windows.Forms.Label height_label;

        private System.Windows.Forms.Label width_label;

        private MyNumericUpDown depth_val;

        private System.Windows.Forms.Label depth_label;

        private MyNumericUpDown height_val;

        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.Label label3;

        private System.Windows.Forms.Label label2;

        /// <summary>
        /// The model is edited in place: its Scale is written directly on every change, with no
        /// copy kept to restore.
        /// </summary>
        private STL _stl;
        /// <summary>
        /// Decides between centring this model and calling the composer's Autoposition.
        /// </summary>
        private int _count;
        /// <summary>
        /// Cached factors equal _stl.Scale after each update and are the old values the next update
        /// divides by.
        /// </summary>
        private float XScale;
        private float YScale;
        private float ZScale;
        /// <summary>
        /// Cached extents in millimetres at the cached factors; a size divided by its factor gives
        /// the extent at factor one.
        /// </summary>
        private float XSize;
        private float YSize;
        private float ZSize;
    }
}
