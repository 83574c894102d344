/*
 * Draws a thin bar that either sweeps back and forth on a timer or marks a percentage, and fills a
 * caption label for one or more tasks running at once. Callers register tasks with
 * SetInfoLabelText or SetAnimatedInfoText, keyed by a ProgressID plus an optional UUID string,
 * update them with SetInfoProgress, and remove them with HideInfoText. With a single task, its
 * text and style go straight to the label and bar. With two or more, a 2-second timer rotates
 * through the queue and prefixes each caption with a translated task name. The Type, Value and
 * Maximum setters position the inner panel, and the animation timer moves it by Increment pixels
 * every Period milliseconds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using RalriFen.Properties;

namespace RalriFen.view.utils
{
    public class AnimatedProgressPanel : UserControl
    {
        private IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private PanelWithDoubleBuffer basePanel;
        /// <summary>
        /// Direction of the sweep: the animation tick flips it at each edge, and Type and
        /// HideProgress reset it to rightward.
        /// </summary>
        private bool isForwardDirection = true;
        private Label infoLabel;        
        /// <summary>
        /// Moves basePanel on each tick and is enabled only while the style is Animated.
        /// </summary>
        private System.Timers.Timer animationTimer;

        /// <summary>
        /// Animation tick interval in milliseconds, also used as the timer's initial Interval.
        /// </summary>
        private int period = 1000;

        /// <summary>
        /// Changing the style resets the bar to the forward image at its natural width. Animated
        /// restarts the sweep from the left edge, while any other style stops the timer and sets
        /// Value to 0. Assigning the current style does nothing, so the sweep is not restarted.
        /// </summary>
        public AnimatedProgressStyle Type
        {
            get
            {
                return type;
            }
            set
            {
                if (type != value)
                {
                    type = value;

                    basePanel.BackgroundImage = Resources._6_progress_liniya_animaciya;
                    basePanel.Width = basePanel.BackgroundImage.Width;
                    isForwardDirection = true;

                    if (type == AnimatedProgressStyle.Animated)
                    {
                        basePanel.Left = 0;
                        animationTimer.Enabled = true;
                    }
                    else
                    {
                        animationTimer.Enabled = false;
                        Value = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Pixels moved per animation tick.
        /// </summary>
        private int increment = 1;

        private int maximum = 100;

        /// <summary>
        /// It must be non-zero while the style is Progress, because it is the divisor of the
        /// position formula. Lowering it below the current value clamps the value first.
        /// </summary>
        public int Maximum
        {
            get
            {
                return maximum;
            }
            set
            {
                if (maximum != value)
                {
                    maximum = value;

                    if (Value > maximum)
                    {
                        Value = maximum;
                    }
                    if (Type == AnimatedProgressStyle.Progress)
                    {
                        // The bar's right edge marks the fraction. With width 200, value 30 and
                        // maximum 100, Left = 200*30/100 - Width = 60 - Width, so the right edge
                        // sits at x=60. Multiplying before dividing keeps integer division from
                        // truncating to 0.
                        basePanel.Left = this.Width * _value / Maximum - basePanel.Width;
                    }
                }
            }
        }

        private int _value;
        public int Value
        {
            get
            {
                return _value;
            }
            set
            {
                if (_value != value)
                {
                    // Values above Maximum are clamped to it, and negative values are stored as
                    // given.
                    if (value > Maximum)
                    {
                        _value = Maximum;
                    }
                    else
                    {
                        _value = value;
                    }
                    if (Type == AnimatedProgressStyle.Progress)
                    {
                        basePanel.Left = this.Width * _value / Maximum - basePanel.Width;
                    }
                }
            }
        }
      
        private AnimatedProgressStyle type = AnimatedProgressStyle.None;        

        /// <summary>
        /// The timer is paused while Interval changes and then restored to its earlier enabled
        /// state, so setting the period never starts a stopped sweep. System.Timers.Timer rejects
        /// zero or negative intervals.
        /// </summary>
        public int Period
        {
            get
            {
                return period;
            }
            set
            {
                if (period != value)
                {
                    period = value;
                    bool isEnabled = animationTimer.Enabled;
                    animationTimer.Enabled = false;
                    animationTimer.Interval = period;
                    animationTimer.Enabled = isEnabled;
                }                                
            }
        }     

        public int Increment
        {
            get
            {
                return increment;
            }
            set
            {
                // Takes effect on the next tick, and no range check is made.
                if (increment != value)
                {
                    increment = value;                    
                }
            }
        }

        /// <summary>
        /// Only makes the bar visible, leaving the style and both timers as they are.
        /// </summary>
        public void ShowProgress()
        {
            basePanel.Visible = true;
        }

        /// <summary>
        /// Stops the sweep and resets the value, image and direction, but leaves Type unchanged. A
        /// later assignment of the same style will therefore not restart the timer.
        /// </summary>
        public void HideProgress()
        {
            basePanel.Visible = false;
            animationTimer.Enabled = false;
            Value = 0;
            basePanel.BackgroundImage = Resources._6_progress_liniya_animaciya;
            isForwardDirection = true;
        }

        /// <summary>
        /// Width at the last size change, used to scale the sweep position proportionally.
        /// </summary>
        private int lastWidth;

        /// <summary>
        /// syncObject becomes each timer's SynchronizingObject, so the Elapsed handlers run on that
        /// form's UI thread and may touch controls. The label may be null, and every label write
        /// checks for that. InitializeComponent must run first because basePanel is used right
        /// after it, and both timers start disabled.
        /// </summary>
        public AnimatedProgressPanel(Form syncObject, Label label)
        {
            InitializeComponent();

            infoQueue = new List<InfoQueueClass>();
            infoQueueIndex = 0;
            infoLabel = label;
            lastWidth = this.Width;
            // The bar's width follows its image, not the designer size of 0.
            basePanel.Width = basePanel.BackgroundImage.Width;

            animationTimer = new System.Timers.Timer();
            animationTimer.SynchronizingObject = syncObject;
            animationTimer.AutoReset = true;
            animationTimer.Interval = period;
            animationTimer.Elapsed += new System.Timers.ElapsedEventHandler(AnimationTimer_Elapsed);

            multiInfoTimer = new System.Timers.Timer();
            multiInfoTimer.SynchronizingObject = syncObject;
            multiInfoTimer.AutoReset = true;
            // Each queued task stays on screen for 2000 ms during rotation.
            multiInfoTimer.Interval = 2000;
            multiInfoTimer.Elapsed += new System.Timers.ElapsedEventHandler(MultiInfoTimer_Elapsed);
        }

        private System.Timers.Timer multiInfoTimer;
        private List<InfoQueueClass> infoQueue;
        private int infoQueueIndex;

        /// <summary>
        /// Shows the next queued task and advances the index. The wrap check runs before indexing
        /// because HideInfoText can shrink the queue between ticks: for example, index 2 with two
        /// entries left restarts at 0.
        /// </summary>
        private void MultiInfoTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (infoQueue.Count > 0)
            {
                if (infoQueueIndex > infoQueue.Count - 1)
                {
                    infoQueueIndex = 0;
                }

                var info = infoQueue[infoQueueIndex];
                // The setter restarts the sweep or zeroes the bar only when this task's style
                // differs from the previous one's.
                Type = info.Style;
                if (Type == AnimatedProgressStyle.Animated)
                {
                    if (infoLabel != null)
                    {
                        infoLabel.Text = info.Info;
                    }
                }
                else
                {
                    if (infoLabel != null)
                    {
                        // Info is followed directly by the number, e.g. Info "Reading " with
                        // Progress 40 gives "Reading 40%", so callers supply their own separator.
                        infoLabel.Text = String.Format("{0}{1}%", info.Info, info.Progress);
                    }
                    Value = info.Progress;
                }

                if (infoLabel != null)
                {
                    // The prefix is added after the caption is written, by reading the label text
                    // back. A ProgressID with no translation case leaves the name before the
                    // separator empty.
                    infoLabel.Text = GetStringFromUID(info.UID) + " >>> " + infoLabel.Text;
                }
                infoQueueIndex++;
            }
        }

        /// <summary>
        /// Bounces the bar between the edges. Moving right, it turns once its right edge passes the
        /// control width and switches to the alternate image; moving left, it turns once Left drops
        /// below 0.
        /// </summary>
        private void AnimationTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (isForwardDirection)
            {
                basePanel.Left += increment;
                if (basePanel.Left + basePanel.Width > this.Width)
                {
                    basePanel.BackgroundImage = Resources._6_progress_liniya_animaciya_inv;
                    isForwardDirection = false;
                }
            }
            else
            {
                basePanel.Left -= increment;
                if (basePanel.Left < 0)
                {
                    basePanel.BackgroundImage = Resources._6_progress_liniya_animaciya;
                    isForwardDirection = true;
                }
            }
        }

        /// <summary>
        /// A sweep position is scaled by the width ratio: Left 30 at width 100 becomes 60 at width
        /// 200. Other styles recompute the position from the value. The lastWidth &gt; 0 check
        /// avoids dividing by zero when growing from zero width.
        /// </summary>
        private void AnimatedProgressPanel_SizeChanged(object sender, EventArgs e)
        {
            if (lastWidth != this.Width)
            {
                if (lastWidth > 0)
                {
                    if (Type == AnimatedProgressStyle.Animated)
                    {
                        basePanel.Left = basePanel.Left * this.Width / lastWidth;
                    }
                    else
                    {
                        basePanel.Left = this.Width * _value / Maximum - basePanel.Width;
                    }
                }

                lastWidth = this.Width;
            }
        }

        /// <summary>
        /// Adds a Progress-style task or updates an existing one; an existing entry keeps its style
        /// and progress and only its message changes. With a single entry, the label and style are
        /// applied at once; with more, the rotation timer updates the label on its next tick.
        /// </summary>
        public void SetInfoLabelText(string message, ProgressID UID, string UUID = null)
        {
            var info = GetInfoByUID(UID, UUID);
            if (info != null)
            {
                info.Info = message;
            }
            else
            {
                info = new InfoQueueClass();
                info.Info = message;
                info.UID = UID;
                info.UUID = UUID;
                info.Style = AnimatedProgressStyle.Progress;
                infoQueue.Add(info);
            }

            if (infoQueue.Count > 1)
            {
                multiInfoTimer.Enabled = true;
            }
            else
            {
                if (infoLabel != null)
                {
                    infoLabel.Text = info.Info;
                }
                Type = info.Style;                
            }

            ShowProgress();
        }

        /// <summary>
        /// Same flow as SetInfoLabelText, except that new entries get the Animated style.
        /// </summary>
        public void SetAnimatedInfoText(string message, ProgressID UID, string UUID = null)
        {
            var info = GetInfoByUID(UID, UUID);
            if (info != null)
            {
                info.Info = message;
            }
            else
            {
                info = new InfoQueueClass();
                info.Info = message;
                info.UID = UID;
                info.UUID = UUID;
                info.Style = AnimatedProgressStyle.Animated;
                infoQueue.Add(info);
            }

            if (infoQueue.Count > 1)
            {
                multiInfoTimer.Enabled = true;
            }
            else
            {
                if (infoLabel != null)
                {
                    infoLabel.Text = info.Info;
                }
                Type = info.Style;
            }

            ShowProgress();
        }

        /// <summary>
        /// Stores the percentage only for an existing entry, and unknown keys are ignored. The new
        /// value reaches the label and bar at once only when this is the sole entry; otherwise it
        /// appears on the entry's next rotation turn.
        /// </summary>
        public void SetInfoProgress(int value, ProgressID UID, string UUID = null)
        {
            var info = GetInfoByUID(UID, UUID);
            if (info != null)
            {
                info.Progress = value;

                if (infoQueue.Count == 1)
                {
                    if (infoLabel != null)
                    {
                        infoLabel.Text = String.Format("{0}{1}%", info.Info, info.Progress);
                    }
                    Value = info.Progress;
                }
            }
        }

        /// <summary>
        /// Removing the last entry clears the label, sets Type to None and hides the bar. Setting
        /// None first means the next Type assignment counts as a change. When one entry remains,
        /// rotation stops and that entry is shown without the name prefix.
        /// </summary>
        public void HideInfoText(ProgressID UID, string UUID = null)
        {
            var info = GetInfoByUID(UID, UUID);
            if (info != null)
                infoQueue.Remove(info);

            if (infoQueue.Count == 0)
            {
                if (infoLabel != null)
                {
                    infoLabel.Text = string.Empty;
                }
                Type = AnimatedProgressStyle.None;
                HideProgress();
            }
            if (infoQueue.Count == 1)
            {
                multiInfoTimer.Enabled = false;

                info = infoQueue[0];
                Type = info.Style;
                if (Type == AnimatedProgressStyle.Animated)
                {
                    if (infoLabel != null)
                    {
                        infoLabel.Text = info.Info;
                    }
                }
                else
                {
                    if (infoLabel != null)
                    {
                        infoLabel.Text = String.Format("{0}{1}%", info.Info, info.Progress);
                    }
                    Value = info.Progress;
                }
            }
        }

        /// <summary>
        /// Linear search for the entry matching both keys. UUID uses string equality, so a null
        /// UUID matches only entries added with null.
        /// </summary>
        private InfoQueueClass GetInfoByUID(ProgressID UID, string UUID)
        {
            InfoQueueClass result = null;
            if (infoQueue.Count > 0)
            {                
                foreach (var item in infoQueue)
                {
                    if(item.UID == UID &&  item.UUID == UUID)
                    {
                        result = item;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Maps a ProgressID to a translated task name, returning an empty string for IDs without a
        /// case.
        /// </summary>
        private string GetStringFromUID(ProgressID id)
        {
            string result = string.Empty;

            switch (id)
            {
                case ProgressID.FIRMWARE_DOWNLOAD:
                    result = model.Trans.T("INFO_FIRMWARE_DOWNLOAD");
                    break;
                case ProgressID.MODEL_FILE_READ:
                    result = model.Trans.T("INFO_MODEL_FILE_READ");
                    break;
                case ProgressID.MODEL_FILE_WRITE:
                    result = model.Trans.T("INFO_MODEL_FILE_WRITE");
                    break;
                case ProgressID.PLG_FILE_READ:
                    result = model.Trans.T("INFO_PLG_FILE_READ");
                    break;
                case ProgressID.PLG_FILE_WRITE:
                    result = model.Trans.T("INFO_PLG_FILE_WRITE");
                    break;
                case ProgressID.SHOW_IMAGE:
                    result = model.Trans.T("INFO_SHOW_IMAGE");
                    break;
                case ProgressID.SLICER_WORK:
                    result = model.Trans.T("INFO_SLICER_WORK");
                    break;
            }

            return result;
        }

        /// <summary>
        /// One queued task: its two keys, caption, style and last reported percentage, which stays
        /// 0 until SetInfoProgress is called.
        /// </summary>
        class InfoQueueClass
        {
            public string UUID { get; set; }
            public ProgressID UID { get; set; }
            public string Info { get; set; }
            public AnimatedProgressStyle Style { get; set; }
            public int Progress { get; set; }
        }

        /// <summary>
        /// The bar is 7 pixels high and hidden until ShowProgress. The minimum and maximum sizes
        /// fix the control's height at 7, while their 0 width leaves the width unconstrained.
        /// </summary>
        private void InitializeComponent()
        {
            this.basePanel = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.SuspendLayout();
            // 
            // basePanel
            // 
            this.basePanel.BackgroundImage = Resources._6_progress_liniya_animaciya;
            this.basePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.basePanel.DoubleBuffer = true;
            this.basePanel.IsMyBackgroundDraw = false;
            this.basePanel.LeftBottomImage = null;
            this.basePanel.Location = new System.Drawing.Point(0, 0);
            this.basePanel.Name = "basePanel";
            this.basePanel.RightBottomImage = null;
            this.basePanel.Size = new System.Drawing.Size(0, 7);
            this.basePanel.TabIndex = 0;
            this.basePanel.Visible = false;
            // 
            // AnimatedProgressPanel
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.basePanel);
            this.DoubleBuffered = true;
            this.MaximumSize = new System.Drawing.Size(0, 7);
            this.MinimumSize = new System.Drawing.Size(0, 7);
            this.Name = "AnimatedProgressPanel";
            this.Size = new System.Drawing.Size(100, 7);
            this.SizeChanged += new System.EventHandler(this.AnimatedProgressPanel_SizeChanged);
            this.ResumeLayout(false);

        }
    }
}
