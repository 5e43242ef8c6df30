/*
 * A plus/minus number box that keeps its value as text in a text box, stepped by two buttons and
 * read or written through Value. Each read of Value parses the text again, and empty or unparsable
 * text is rewritten and reported through the event bus, so a read can change the box and post a
 * message. The setter records the number as the previous value and formats it with one decimal
 * place when Step has a fractional part. Callers must call CheckValue to clamp typed input to
 * MinValue..MaxValue and snap it to a multiple of Step. Key presses and focus loss are only passed
 * on to subscribers.
 */
using DSkin.DirectUI;
using DSkin.Forms;
using K12SmartLessonIClicker.Forms.Events;
using K12SmartLessonIClicker.Forms.Properties;
using K12SmartLessonIClicker.Strings;
using System;
using System.Linq;
using K12AdapterLibrary.EventBus;
using System.Windows.Forms;

namespace K12SmartLessonIClicker.Forms.UserControls
{
    /// <summary>
    /// 分数显示的控件。
    /// </summary>
    public partial class CtrlNumericUpDown : DSkin.Controls.DSkinUserControl
    {
        public CtrlNumericUpDown()
        {
            // The designer starts the text at "1", which matches the initial DefaultValue and
            // _previousValue.
            InitializeComponent();
        }


        #region 属性

        /// <summary>
        /// 当值发生改变时触发。
        /// </summary>       
        public event Action<CtrlNumericUpDown, float> OnValueChanged;


        /// <summary>
        /// 输入框内按键时触发。
        /// </summary>
        public event Action<Object,KeyPressEventArgs> OnInputKeyPress;

        /// <summary>
        /// Carries no value, so a handler that needs the number reads Value, and that read may
        /// rewrite the text and publish a message.
        /// </summary>
        public event Action OnInputLeave;

        /// <summary>
        /// 步长。
        /// </summary>
        public float Step { get; set; } = 1;


        /// <summary>
        /// 默认值。
        /// </summary>
        public float DefaultValue { get; set; } = 1;

        /// <summary>
        /// Changes only through the Value setter. Text the user types leaves it untouched, so it
        /// holds the last number assigned in code.
        /// </summary>
        private float _previousValue = 1;

        /// <summary>
        /// Upper bound, 100 unless set. MinValue has no initializer, so the lower bound starts at
        /// 0.
        /// </summary>
        private float _MaxValue = 100f;
        /// <summary>
        /// 最大值。
        /// </summary>
        public float MaxValue
        {
            get { return _MaxValue; }
            set
            {
                this._MaxValue = value;
                // Reading Value here runs the parsing getter, so changing the limit can also
                // publish the empty or error message.
                if (Value > _MaxValue) Value = _MaxValue;
            }
        }

        /// <summary>
        /// 最小值。
        /// </summary>
        public float MinValue { get; set; }


        /// <summary>
        /// 当前值。
        /// </summary>
        public float Value
        {
            // Reading this property has side effects. Empty text is rewritten to DefaultValue and
            // the null message is published. Unparsable text returns 0, which is what TryParse
            // leaves in result, or is rewritten to the previous value when
            // RestorePreviousValueWhenError is set, and publishes the error message.
            get
            {
                var result = DefaultValue;

                // Whitespace-only text counts as empty.
                if (string.IsNullOrWhiteSpace(dsktxtScore.Text))
                {
                    // Writes DefaultValue back into the box. Later reads then parse it and don't
                    // publish the null message again.
                    Value = result = DefaultValue;
                    ShowNullDialog();
                }
                else if (!float.TryParse(dsktxtScore.Text, out result))
                {
                    // Without the flag the bad text stays in the box, so every later read fails
                    // again, returns 0 and republishes.
                    if (RestorePreviousValueWhenError) Value = result = _previousValue;
                    ShowErrorInputDialog();
                }

                return result;
            }
            set
            {
                // Set before formatting, so CheckValue's restore branch sees the value most
                // recently assigned in code.
                _previousValue = value;
                Console.WriteLine("PreviousValue:" + _previousValue);
                // True when Step's text has a '.'. For example, Step 0.5 gives "0.5" and shows 3
                // as "3.0", while Step 1 shows 3 as "3".
                if (IsFloat)
                {
                    dsktxtScore.Text = value.ToString("0.0");
                }
                else
                {
                    dsktxtScore.Text = value.ToString();
                }
            }
        }

        /// <summary>
        /// 是否是浮点数。
        /// </summary>
        public bool IsFloat { get { return Step.ToString().Split('.').Count() > 1; } }

        /// <summary>
        /// 输入值错误时，是否恢复上一个值。
        /// </summary>
        public bool RestorePreviousValueWhenError { get; set; }

        /// <summary>
        /// 输入错误时的提示信息。
        /// </summary>
        public string ErrorInputMessage { get; set; }

        /// <summary>
        /// 输入为空时的提示信息。
        /// </summary>
        public string NullErrorMessage { get; set; }

        /// <summary>
        /// 小于最小值时，提示的信息。
        /// </summary>
        public string SmallThanMinErrorMessage { get; set; }

        /// <summary>
        /// 大于最大值时，提示的信息。
        /// </summary>
        public string BigThanMaxErrorMessage { get; set; }

        #endregion

        #region 事件

        /// <summary>
        /// Each use of Value below parses the text again. With Value 99.5, Step 1 and MaxValue 100,
        /// the sum 100.5 is written and then clamped to 100, and subscribers receive 100.
        /// </summary>
        private void btnScoreAdd_Click(object sender, EventArgs e)
        {
            // 加
            Value += Step;

            // 避免出现错误计算
            if (Value > MaxValue) Value = MaxValue;
            // 触发内部事件
            if (OnValueChanged != null) OnValueChanged(this, this.Value);
        }

        /// <summary>
        /// Same as adding, but clamped to MinValue. With Value 0.5, Step 1 and MinValue 0, -0.5
        /// becomes 0.
        /// </summary>
        private void btnScoreMinus_Click(object sender, EventArgs e)
        {
            // 减
            Value -= Step;

            // 避免出现错误计算
            if (Value < MinValue) Value = MinValue;

            // 触发内部事件
            if (OnValueChanged != null) OnValueChanged(this, this.Value);
        }

        #endregion

        private void dsktxtScore_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnInputKeyPress?.Invoke(sender, e);
        }

        private void dsktxtScore_Leave(object sender, EventArgs e)
        {
            OnInputLeave?.Invoke();
        }

        /// <summary>
        /// Runs in order: the max check, then the min check, each of which returns early after
        /// correcting the value, and only then the rounding and step snapping.
        /// </summary>
        public void CheckValue()
        {
            if (Value > MaxValue)
            {
                // Restoring caps the previous value at the limit. With MaxValue 100 and previous
                // value 80, typing 150 gives 80.
                Value = RestorePreviousValueWhenError ? Math.Min(MaxValue, _previousValue) : MaxValue;
                ShowBigThanMaxDialog();
                return;
            }

            if (Value < MinValue)
            {
                // Mirrors the max branch. With MinValue 0 and previous value 5, typing -3 gives 5.
                Value = RestorePreviousValueWhenError ? Math.Max(MinValue, _previousValue) : MinValue;
                ShowSmallThanMinDialog();
                return;
            }

            // The count of decimal places in Step sets the precision. Step 1 gives ["1"]. Step
            // 0.25 gives ["0","25"], which means two places.
            var steps = Step.ToString().Split('.');
            // A whole-number step truncates toward zero, so 7.9 becomes 7.
            if (steps.Count() == 1)
            {
                //如果不带小数点
                Value = (int)Value;
            }
            else if (steps.Count() == 2)
            {
                //如果带小数点
                Value = (float)Math.Round(Value, steps[1].Length);
            }

            //如果输入的值不满足步长，就按步长向下取整
            //如果输入的步长为1，就不可能出现除不尽的情况
            //如果输入的步长为0.1的情况，1.2/0.1=12，其他依次类推
            var division = Value / Step;
            // A '.' in the quotient means the value is not a whole number of steps. With Step 0.5
            // and value 2.4, 2.4/0.5 = 4.8, which truncates to 4, giving 2.0.
            if (division.ToString().Contains('.'))
            {
                Value = (int)division * Step;
            }
        }

        /// <summary>
        /// 显示错误输入的弹窗。
        /// </summary>
        private void ShowErrorInputDialog()
        {
            // A blank message turns the notice off. Nothing is published.
            if (string.IsNullOrWhiteSpace(ErrorInputMessage)) return;
            // Posts the message to whatever handles CreateQuestionErrorEventModel on the bus. The
            // control shows nothing itself.
            EventBusManager.Instance.Publish(new CreateQuestionErrorEventModel(ErrorInputMessage, CreateQuestionErrorEventModel.ErrorType.NullInput));
        }

        /// <summary>
        /// 显示为空的弹窗。
        /// </summary>
        private void ShowNullDialog()
        {
            // Called from the Value getter when the box is empty.
            if (string.IsNullOrWhiteSpace(NullErrorMessage)) return;
            EventBusManager.Instance.Publish(new CreateQuestionErrorEventModel(NullErrorMessage, CreateQuestionErrorEventModel.ErrorType.NullInput));
        }

        /// <summary>
        /// 显示小于最小值的弹窗。
        /// </summary>
        private void ShowSmallThanMinDialog()
        {
            // Called from CheckValue after the value has already been raised.
            if (string.IsNullOrWhiteSpace(SmallThanMinErrorMessage)) return;
            EventBusManager.Instance.Publish(new CreateQuestionErrorEventModel(SmallThanMinErrorMessage, CreateQuestionErrorEventModel.ErrorType.SmallThanMinValue));
        }

        /// <summary>
        /// 显示大于最大值的弹窗。
        /// </summary>
        private void ShowBigThanMaxDialog()
        {
            // Called from CheckValue after the value has already been lowered.
            if (string.IsNullOrWhiteSpace(BigThanMaxErrorMessage)) return;
            EventBusManager.Instance.Publish(new CreateQuestionErrorEventModel(BigThanMaxErrorMessage, CreateQuestionErrorEventModel.ErrorType.BigThanMaxValue));
        }

        /// <summary>
        /// Shows a warning window titled "提示" with the given text.
        /// </summary>
        private void FrmDialog(string str)
        {
            FrmDialogs miniWin = new FrmDialogs("提示", str, Enums.MsgType.Warn);
            //自动失效时间
            miniWin.SetAutoClose(2);
            miniWin.TopMost = true;
            // ShowDialog is modal, so the caller waits until the window closes or closes itself.
            miniWin.ShowDialog();
        }
    }
}
