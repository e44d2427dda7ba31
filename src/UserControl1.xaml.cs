/*
 * Runs a WPF calculator that doubles as a timed game. Outside a game, the keypad builds an
 * expression in ANSWERBOX, and equals hands it to VBScript through the Script Control COM object.
 * During a game (GameFlg true), zero, the operators, brackets, dot and equals do nothing, and each
 * digit press is checked against the run 1 through 9, with a good or bad sound. Start sets
 * GameFlg, clears the box and starts a DispatcherTimer that counts myTime down. Reaching 0
 * triggers Stop and then Time_over, while typing 123456789 in time triggers Stop and then Success.
 * Every sound goes through PlaySound, which keeps a single player.
 */
using System;
using System.Globalization;
using System.IO;
using System.Media;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using GameNoconCalc;

namespace NoconCalc
{
    public partial class UserControl1 : UserControl
    {
        /// <summary>
        /// True while a round runs. Start sets it, Stop and Continue clear it, and the keypad
        /// handlers read it to switch between calculator and game behaviour.
        /// </summary>
        public bool GameFlg;
        /// <summary>
        /// Null until the first Start, then replaced on every Start.
        /// </summary>
        private DispatcherTimer _timer;
        /// <summary>
        /// The one sound now playing, or null. Only PlaySound and StopSound change it.
        /// </summary>
        private SoundPlayer player;
        /// <summary>
        /// Time left in hundredths of a second, so 6000 is 60.00 s. Each 250 ms tick removes 25, so
        /// the count tracks real time and runs out after 240 ticks.
        /// </summary>
        public long myTime = 6000L;

        public UserControl1()
        {
            InitializeComponent();
        }

        private void SetupTimer()
        {
            myTime = 6000L;
            // The label reads 00.00 until the first tick writes 59.75.
            TimerLabel.Content = string.Format("  {0:00}.{1:00}", 0, 0);
            // The old timer is stopped first. Otherwise a restart would leave two timers each
            // taking 25 off myTime, and the clock would run at double speed.
            if (_timer != null)
            {
                _timer.Stop();
            }
            _timer = new DispatcherTimer();
            _timer.Interval = new TimeSpan(0, 0, 0, 0, 250);
            _timer.Tick += MyTimerMethod;
            _timer.Start();
        }

        private void PlaySound(Stream waveFile)
        {
            // Stopping and disposing the previous player makes a new sound cut off the last one
            // rather than overlap it.
            if (player != null)
            {
                StopSound();
            }
            player = new SoundPlayer(waveFile);
            player.Play();
        }

        private void StopSound()
        {
            if (player != null)
            {
                player.Stop();
                player.Dispose();
                player = null;
            }
        }

        private async void MyTimerMethod(object sender, EventArgs e)
        {
            myTime -= 25L;
            // Splits hundredths into seconds and hundredths, so 1275 shows as 12.75.
            TimerLabel.Content = string.Format("  {0:00}.{1:00}", myTime / 100L, myTime % 100L);
            // Plain equality works here because 6000 and 1300 are both multiples of 25, so the
            // count lands exactly on them. 1300 means 13 seconds are left.
            if (myTime == 1300L)
            {
                PlaySound(Properties.Resources.Wemergency);
            }
            // Triggers Stop first, then waits half a second before Time_over plays the explosion.
            if (myTime == 0L)
            {
                Stop.PerformClick();
                await Task.Delay(500);
                Time_over.PerformClick();
            }
        }

        /// <summary>
        /// Compares the whole box with the prefix a correct run should have reached by this digit:
        /// after pressing 3 the box must read 123. Any other text, including a repeated digit,
        /// plays the bad sound.
        /// </summary>
        private void ClickSound(string expectedText)
        {
            if (ANSWERBOX.Text == expectedText)
            {
                PlaySound(Properties.Resources.Wgood);
                return;
            }
            PlaySound(Properties.Resources.Wbad);
        }

        private void Start_Click(object sender, RoutedEventArgs e)
        {
            GameFlg = true;
            // Resetting to 0 means the first digit replaces it, so a correct first press leaves
            // exactly "1".
            ANSWERBOX.Text = "0";
            PlaySound(Properties.Resources.Wstart);
            SetupTimer();
        }

        private void Stop_Click(object sender, RoutedEventArgs e)
        {
            GameFlg = false;
            PlaySound(Properties.Resources.Wstop);
            _timer.Stop();
        }

        private async void Success_Click(object sender, RoutedEventArgs e)
        {
            PlaySound(Properties.Resources.Wsuccess);
            await Task.Delay(3100);
        }

        /// <summary>
        /// Returns to idle: ends the game and shows Standby in place of the clock.
        /// </summary>
        private void Continue_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            GameFlg = false;
            PlaySound(Properties.Resources.Wstop);
            ANSWERBOX.Text = "0";
            TimerLabel.Content = "Standby";
        }

        private void Time_over_Click(object sender, RoutedEventArgs e)
        {
            PlaySound(Properties.Resources.Wexplosion);
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Stops the countdown when the control is unloaded, so ticks don't keep updating it.
            if (_timer != null)
            {
                _timer.Stop();
            }
        }

        private void But0_Click(object sender, RoutedEventArgs e)
        {
            if (GameFlg)
            {
                return;
            }
            // A lone 0 stays 0, so leading zeros never build up.
            if (ANSWERBOX.Text == "0")
            {
                ANSWERBOX.Text = "0";
                return;
            }
            ANSWERBOX.Text = ANSWERBOX.Text + "0";
        }

        private void But1_Click(object sender, RoutedEventArgs e)
        {
            // A lone 0 is replaced rather than appended to, keeping entries like 07 out; digits 2
            // to 9 repeat this. The digit is added before the game check, so ClickSound sees the
            // updated text.
            if (ANSWERBOX.Text == "0")
            {
                ANSWERBOX.Text = "1";
            }
            else
            {
                ANSWERBOX.Text = ANSWERBOX.Text + "1";
            }
            if (GameFlg)
            {
                ClickSound("1");
            }
        }

        private void But2_Click(object sender, RoutedEventArgs e)
        {
            if (ANSWERBOX.Text == "0")
            {
                ANSWERBOX.Text = "2";
            }
            else
            {
                ANSWERBOX.Text = ANSWERBOX.Text + "2";
            }
            if (GameFlg)
            {
                ClickSound("12");
            }
        }

        private void But3_Click(object sender, RoutedEventArgs e)
        {
            if (ANSWERBOX.Text == "0")
            {
                ANSWERBOX.Text = "3";
            }
            else
            {
                ANSWERBOX.Text = ANSWERBOX.Text + "3";
            }
            if (GameFlg)
            {
                ClickSound("123");
            }
        }

        private void But4_Click(object sender, RoutedEventArgs e)
        {
            if (ANSWERBOX.Text == "0")
            {
                ANSWERBOX.Text = "4";
            }
            else
            {
                ANSWERBOX.Text = ANSWERBOX.Text + "4";
            }
            if (GameFlg)
            {
                ClickSound("1234");
            }
        }

        private void But5_Click(object sender, RoutedEventArgs e)
        {
            if (ANSWERBOX.Text == "0")
            {
                ANSWERBOX.Text = "5";
            }
            else
            {
                ANSWERBOX.Text = ANSWERBOX.Text + "5";
            }
            if (GameFlg)
            {
                ClickSound("12345");
            }
        }

        private void But6_Click(object sender, RoutedEventArgs e)
        {
            if (ANSWERBOX.Text == "0")
            {
                ANSWERBOX.Text = "6";
            }
            else
            {
                ANSWERBOX.Text = ANSWERBOX.Text + "6";
            }
            if (GameFlg)
            {
                ClickSound("123456");
            }
        }

        private void But7_Click(object sender, RoutedEventArgs e)
        {
            if (ANSWERBOX.Text == "0")
            {
                ANSWERBOX.Text = "7";
            }
            else
            {
                ANSWERBOX.Text = ANSWERBOX.Text + "7";
            }
            if (GameFlg)
            {
                ClickSound("1234567");
            }
        }

        private void But8_Click(object sender, RoutedEventArgs e)
        {
            if (ANSWERBOX.Text == "0")
            {
                ANSWERBOX.Text = "8";
            }
            else
            {
                ANSWERBOX.Text = ANSWERBOX.Text + "8";
            }
            if (GameFlg)
            {
                ClickSound("12345678");
            }
        }

        private async void But9_Click(object sender, RoutedEventArgs e)
        {
            if (ANSWERBOX.Text == "0")
            {
                ANSWERBOX.Text = "9";
            }
            else
            {
                ANSWERBOX.Text = ANSWERBOX.Text + "9";
            }
            if (GameFlg)
            {
                ClickSound("123456789");
                // Waits a second so the good sound can play before the win check.
                await Task.Delay(1000);
            }
            // GameFlg is checked again after the wait, since the timer may have ended the game
            // during that second.
            if (ANSWERBOX.Text == "123456789" && GameFlg)
            {
                Stop.PerformClick();
                await Task.Delay(300);
                Success.PerformClick();
            }
        }

        private void butC_Click(object sender, RoutedEventArgs e)
        {
            // C always clears the box. In a game it plays the button sound; outside one it also
            // resets the clock label to Standby.
            ANSWERBOX.Text = "0";
            if (GameFlg)
            {
                PlaySound(Properties.Resources.Wbutton);
            }
            if (!GameFlg)
            {
                TimerLabel.Content = "Standby";
            }
        }

        private void butPlus_Click(object sender, RoutedEventArgs e)
        {
            if (GameFlg)
            {
                return;
            }
            // Operators are appended with no check on what came before. A malformed expression is
            // only caught when equals evaluates it.
            ANSWERBOX.Text = ANSWERBOX.Text + "+";
        }

        private void ButMinus_Click(object sender, RoutedEventArgs e)
        {
            if (GameFlg)
            {
                return;
            }
            ANSWERBOX.Text = ANSWERBOX.Text + "-";
        }

        private void ButMultiply_Click(object sender, RoutedEventArgs e)
        {
            if (GameFlg)
            {
                return;
            }
            ANSWERBOX.Text = ANSWERBOX.Text + "*";
        }

        private void ButDivide_Click(object sender, RoutedEventArgs e)
        {
            if (GameFlg)
            {
                return;
            }
            ANSWERBOX.Text = ANSWERBOX.Text + "/";
        }

        private void brackets_Click(object sender, RoutedEventArgs e)
        {
            if (GameFlg)
            {
                return;
            }
            // An opening bracket replaces a lone 0, so the expression starts with "(" rather than
            // "0(".
            if (ANSWERBOX.Text == "0")
            {
                ANSWERBOX.Text = "(";
                return;
            }
            ANSWERBOX.Text = ANSWERBOX.Text + "(";
        }

        private void closeB_Click(object sender, RoutedEventArgs e)
        {
            if (GameFlg)
            {
                return;
            }
            // A closing bracket can't start an entry.
            if (ANSWERBOX.Text != "0")
            {
                ANSWERBOX.Text = ANSWERBOX.Text + ")";
            }
        }

        private void butEqual_Click(object sender, RoutedEventArgs e)
        {
            if (GameFlg)
            {
                return;
            }
            // Dividing by 0.1 and multiplying back makes VBScript's / operator return a Double, so
            // the cast below holds even for whole-number input: 1+2 becomes (1+2)/0.1*0.1.
            string expression = "(" + ANSWERBOX.Text + ")/0.1*0.1";
            if (ANSWERBOX.Text != null)
            {
                // The Script Control is created late-bound from its ProgID and driven through
                // InvokeMember, with Language set to VBScript before Eval.
                Type scriptControlType = Type.GetTypeFromProgID("MSScriptControl.ScriptControl");
                object scriptControl = Activator.CreateInstance(scriptControlType);
                scriptControlType.InvokeMember("Language", BindingFlags.SetProperty, null, scriptControl, new object[] { "vbscript" });
                try
                {
                    double result = (double)scriptControlType.InvokeMember("Eval", BindingFlags.InvokeMethod, null, scriptControl, new object[] { expression });
                    // VBScript reads only a dot as the decimal mark, whatever the user's culture.
                    ANSWERBOX.Text = Convert.ToString(result, CultureInfo.InvariantCulture);
                }
                catch (TargetInvocationException)
                {
                    // An expression VBScript can't evaluate, such as "2+" or "1/0", stays in the
                    // box to be finished or cleared with C.
                }
            }
        }

        private void ButDot_Click(object sender, RoutedEventArgs e)
        {
            if (GameFlg)
            {
                return;
            }
            // The dot is appended even to a lone 0, so a decimal entry starts as "0.".
            ANSWERBOX.Text = ANSWERBOX.Text + ".";
        }
    }
}
