namespace Client {
    partial class Form2 {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.NumericUpDown STR;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.NumericUpDown AGI;
        private System.Windows.Forms.NumericUpDown PER;
        private System.Windows.Forms.NumericUpDown VIT;
        private System.Windows.Forms.NumericUpDown INT;
        private System.Windows.Forms.NumericUpDown CHA;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown ClCombat;
        private System.Windows.Forms.NumericUpDown RnAtk;
        private System.Windows.Forms.NumericUpDown Defense;
        private System.Windows.Forms.NumericUpDown Alch;
        private System.Windows.Forms.NumericUpDown Craft;
        private System.Windows.Forms.NumericUpDown Farm;
        private System.Windows.Forms.NumericUpDown Detect;
        private System.Windows.Forms.NumericUpDown Thief;
        private System.Windows.Forms.NumericUpDown Hiding;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown Dealing;
        private System.Windows.Forms.NumericUpDown Trading;
        private System.Windows.Forms.NumericUpDown Heal;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.STR = new System.Windows.Forms.NumericUpDown();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.AGI = new System.Windows.Forms.NumericUpDown();
            this.PER = new System.Windows.Forms.NumericUpDown();
            this.VIT = new System.Windows.Forms.NumericUpDown();
            this.INT = new System.Windows.Forms.NumericUpDown();
            this.CHA = new System.Windows.Forms.NumericUpDown();
            this.button1 = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ClCombat = new System.Windows.Forms.NumericUpDown();
            this.RnAtk = new System.Windows.Forms.NumericUpDown();
            this.Defense = new System.Windows.Forms.NumericUpDown();
            this.Alch = new System.Windows.Forms.NumericUpDown();
            this.Craft = new System.Windows.Forms.NumericUpDown();
            this.Farm = new System.Windows.Forms.NumericUpDown();
            this.Detect = new System.Windows.Forms.NumericUpDown();
            this.Thief = new System.Windows.Forms.NumericUpDown();
            this.Hiding = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.Dealing = new System.Windows.Forms.NumericUpDown();
            this.Trading = new System.Windows.Forms.NumericUpDown();
            this.Heal = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.STR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AGI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PER)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VIT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.INT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CHA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClCombat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RnAtk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Defense)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Alch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Craft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Farm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Detect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Thief)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Hiding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Dealing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Trading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Heal)).BeginInit();
            this.SuspendLayout();
            // 
            // STR
            // 
            this.STR.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.STR.Location = new System.Drawing.Point(139, 175);
            this.STR.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.STR.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.STR.Name = "STR";
            this.STR.ReadOnly = true;
            this.STR.Size = new System.Drawing.Size(37, 20);
            this.STR.TabIndex = 0;
            this.STR.TabStop = false;
            this.STR.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.STR.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Black;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(124, 140);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // AGI
            // 
            this.AGI.Location = new System.Drawing.Point(139, 201);
            this.AGI.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.AGI.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.AGI.Name = "AGI";
            this.AGI.ReadOnly = true;
            this.AGI.Size = new System.Drawing.Size(37, 20);
            this.AGI.TabIndex = 2;
            this.AGI.TabStop = false;
            this.AGI.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.AGI.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // PER
            // 
            this.PER.Location = new System.Drawing.Point(139, 227);
            this.PER.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.PER.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.PER.Name = "PER";
            this.PER.ReadOnly = true;
            this.PER.Size = new System.Drawing.Size(37, 20);
            this.PER.TabIndex = 3;
            this.PER.TabStop = false;
            this.PER.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.PER.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // VIT
            // 
            this.VIT.Location = new System.Drawing.Point(139, 253);
            this.VIT.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.VIT.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.VIT.Name = "VIT";
            this.VIT.ReadOnly = true;
            this.VIT.Size = new System.Drawing.Size(37, 20);
            this.VIT.TabIndex = 4;
            this.VIT.TabStop = false;
            this.VIT.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.VIT.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // INT
            // 
            this.INT.Location = new System.Drawing.Point(139, 279);
            this.INT.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.INT.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.INT.Name = "INT";
            this.INT.ReadOnly = true;
            this.INT.Size = new System.Drawing.Size(37, 20);
            this.INT.TabIndex = 5;
            this.INT.TabStop = false;
            this.INT.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.INT.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // CHA
            // 
            this.CHA.Location = new System.Drawing.Point(139, 305);
            this.CHA.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.CHA.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.CHA.Name = "CHA";
            this.CHA.ReadOnly = true;
            this.CHA.Size = new System.Drawing.Size(37, 20);
            this.CHA.TabIndex = 6;
            this.CHA.TabStop = false;
            this.CHA.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.CHA.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(417, 11);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(22, 20);
            this.button1.TabIndex = 7;
            this.button1.Text = "X";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(153, 12);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(124, 20);
            this.textBox1.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.ForeColor = System.Drawing.Color.AliceBlue;
            this.label1.Location = new System.Drawing.Point(136, 155);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(16, 17);
            this.label1.TabIndex = 9;
            this.label1.Text = "0";
            // 
            // ClCombat
            // 
            this.ClCombat.Location = new System.Drawing.Point(403, 161);
            this.ClCombat.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ClCombat.Name = "ClCombat";
            this.ClCombat.ReadOnly = true;
            this.ClCombat.Size = new System.Drawing.Size(36, 20);
            this.ClCombat.TabIndex = 10;
            this.ClCombat.TabStop = false;
            this.ClCombat.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ClCombat.ValueChanged += new System.EventHandler(this.ClCombat_ValueChanged);
            // 
            // RnAtk
            // 
            this.RnAtk.Location = new System.Drawing.Point(403, 187);
            this.RnAtk.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.RnAtk.Name = "RnAtk";
            this.RnAtk.ReadOnly = true;
            this.RnAtk.Size = new System.Drawing.Size(36, 20);
            this.RnAtk.TabIndex = 11;
            this.RnAtk.TabStop = false;
            this.RnAtk.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.RnAtk.ValueChanged += new System.EventHandler(this.ClCombat_ValueChanged);
            // 
            // Defense
            // 
            this.Defense.Location = new System.Drawing.Point(403, 213);
            this.Defense.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Defense.Name = "Defense";
            this.Defense.ReadOnly = true;
            this.Defense.Size = new System.Drawing.Size(36, 20);
            this.Defense.TabIndex = 12;
            this.Defense.TabStop = false;
            this.Defense.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Defense.ValueChanged += new System.EventHandler(this.ClCombat_ValueChanged);
            // 
            // Alch
            // 
            this.Alch.Location = new System.Drawing.Point(403, 239);
            this.Alch.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Alch.Name = "Alch";
            this.Alch.ReadOnly = true;
            this.Alch.Size = new System.Drawing.Size(36, 20);
            this.Alch.TabIndex = 13;
            this.Alch.TabStop = false;
            this.Alch.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Alch.ValueChanged += new System.EventHandler(this.ClCombat_ValueChanged);
            // 
            // Craft
            // 
            this.Craft.Location = new System.Drawing.Point(403, 265);
            this.Craft.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Craft.Name = "Craft";
            this.Craft.ReadOnly = true;
            this.Craft.Size = new System.Drawing.Size(36, 20);
            this.Craft.TabIndex = 14;
            this.Craft.TabStop = false;
            this.Craft.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Craft.ValueChanged += new System.EventHandler(this.ClCombat_ValueChanged);
            // 
            // Farm
            // 
            this.Farm.Location = new System.Drawing.Point(403, 291);
            this.Farm.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Farm.Name = "Farm";
            this.Farm.ReadOnly = true;
            this.Farm.Size = new System.Drawing.Size(36, 20);
            this.Farm.TabIndex = 15;
            this.Farm.TabStop = false;
            this.Farm.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Farm.ValueChanged += new System.EventHandler(this.ClCombat_ValueChanged);
            // 
            // Detect
            // 
            this.Detect.Location = new System.Drawing.Point(403, 317);
            this.Detect.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Detect.Name = "Detect";
            this.Detect.ReadOnly = true;
            this.Detect.Size = new System.Drawing.Size(36, 20);
            this.Detect.TabIndex = 16;
            this.Detect.TabStop = false;
            this.Detect.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Detect.ValueChanged += new System.EventHandler(this.ClCombat_ValueChanged);
            // 
            // Thief
            // 
            this.Thief.Location = new System.Drawing.Point(403, 343);
            this.Thief.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Thief.Name = "Thief";
            this.Thief.ReadOnly = true;
            this.Thief.Size = new System.Drawing.Size(36, 20);
            this.Thief.TabIndex = 17;
            this.Thief.TabStop = false;
            this.Thief.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Thief.ValueChanged += new System.EventHandler(this.ClCombat_ValueChanged);
            // 
            // Hiding
            // 
            this.Hiding.Location = new System.Drawing.Point(403, 369);
            this.Hiding.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Hiding.Name = "Hiding";
            this.Hiding.ReadOnly = true;
            this.Hiding.Size = new System.Drawing.Size(36, 20);
            this.Hiding.TabIndex = 18;
            this.Hiding.TabStop = false;
            this.Hiding.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Hiding.ValueChanged += new System.EventHandler(this.ClCombat_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.ForeColor = System.Drawing.Color.AliceBlue;
            this.label2.Location = new System.Drawing.Point(400, 141);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(16, 17);
            this.label2.TabIndex = 19;
            this.label2.Text = "0";
            // 
            // Dealing
            // 
            this.Dealing.Location = new System.Drawing.Point(403, 395);
            this.Dealing.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Dealing.Name = "Dealing";
            this.Dealing.ReadOnly = true;
            this.Dealing.Size = new System.Drawing.Size(36, 20);
            this.Dealing.TabIndex = 20;
            this.Dealing.TabStop = false;
            this.Dealing.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Dealing.ValueChanged += new System.EventHandler(this.ClCombat_ValueChanged);
            // 
            // Trading
            // 
            this.Trading.Location = new System.Drawing.Point(403, 421);
            this.Trading.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Trading.Name = "Trading";
            this.Trading.ReadOnly = true;
            this.Trading.Size = new System.Drawing.Size(36, 20);
            this.Trading.TabIndex = 21;
            this.Trading.TabStop = false;
            this.Trading.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Trading.ValueChanged += new System.EventHandler(this.ClCombat_ValueChanged);
            // 
            // Heal
            // 
            this.Heal.Location = new System.Drawing.Point(403, 447);
            this.Heal.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Heal.Name = "Heal";
            this.Heal.ReadOnly = true;
            this.Heal.Size = new System.Drawing.Size(36, 20);
            this.Heal.TabIndex = 22;
            this.Heal.TabStop = false;
            this.Heal.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Heal.ValueChanged += new System.EventHandler(this.ClCombat_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label3.ForeColor = System.Drawing.Color.AliceBlue;
            this.label3.Location = new System.Drawing.Point(225, 78);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 17);
            this.label3.TabIndex = 23;
            this.label3.Text = "0 - 0";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label4.ForeColor = System.Drawing.Color.AliceBlue;
            this.label4.Location = new System.Drawing.Point(225, 95);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(16, 17);
            this.label4.TabIndex = 24;
            this.label4.Text = "0";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label5.ForeColor = System.Drawing.Color.AliceBlue;
            this.label5.Location = new System.Drawing.Point(414, 78);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(16, 17);
            this.label5.TabIndex = 25;
            this.label5.Text = "0";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label6.ForeColor = System.Drawing.Color.AliceBlue;
            this.label6.Location = new System.Drawing.Point(414, 95);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(28, 17);
            this.label6.TabIndex = 26;
            this.label6.Text = "0%";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label7.ForeColor = System.Drawing.Color.AliceBlue;
            this.label7.Location = new System.Drawing.Point(225, 112);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(16, 17);
            this.label7.TabIndex = 27;
            this.label7.Text = "0";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label8.ForeColor = System.Drawing.Color.AliceBlue;
            this.label8.Location = new System.Drawing.Point(414, 112);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(16, 17);
            this.label8.TabIndex = 28;
            this.label8.Text = "0";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label9.ForeColor = System.Drawing.Color.AliceBlue;
            this.label9.Location = new System.Drawing.Point(365, 11);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(17, 17);
            this.label9.TabIndex = 29;
            this.label9.Text = "1";
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label10.ForeColor = System.Drawing.Color.AliceBlue;
            this.label10.Location = new System.Drawing.Point(12, 343);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(248, 110);
            this.label10.TabIndex = 30;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label11.ForeColor = System.Drawing.Color.DodgerBlue;
            this.label11.Location = new System.Drawing.Point(312, 43);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(16, 17);
            this.label11.TabIndex = 31;
            this.label11.Text = "0";
            this.label11.Click += new System.EventHandler(this.label11_Click);
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkKhaki;
            this.ClientSize = new System.Drawing.Size(451, 487);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.Heal);
            this.Controls.Add(this.Trading);
            this.Controls.Add(this.Dealing);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.Hiding);
            this.Controls.Add(this.Thief);
            this.Controls.Add(this.Detect);
            this.Controls.Add(this.Farm);
            this.Controls.Add(this.Craft);
            this.Controls.Add(this.Alch);
            this.Controls.Add(this.Defense);
            this.Controls.Add(this.RnAtk);
            this.Controls.Add(this.ClCombat);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.CHA);
            this.Controls.Add(this.INT);
            this.Controls.Add(this.VIT);
            this.Controls.Add(this.PER);
            this.Controls.Add(this.AGI);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.STR);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form2";
            this.Text = "Form2";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form2_FormClosing);
            this.Load += new System.EventHandler(this.Form2_Load);
            this.Click += new System.EventHandler(this.Form2_Click);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form2_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form2_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.STR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AGI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PER)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VIT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.INT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CHA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClCombat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RnAtk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Defense)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Alch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Craft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Farm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Detect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Thief)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Hiding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Dealing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Trading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Heal)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
