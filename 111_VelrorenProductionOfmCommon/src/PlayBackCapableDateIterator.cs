/*
 * Adds timed playback to DateIterator. A DispatcherTimer ticks at the configured delay, and each
 * tick calls changeDateFunc. Animate points that function at GoToNextDate and ReverseAnimate at
 * GoToPreviousDate, and the timer stops as soon as the call returns false. The relay commands wrap
 * the same navigation; the manual ones stop any running playback first, and they are enabled by
 * comparing CurrentDate with MinDate or MaxDate. InitiatePlayBackCapability and
 * CeasePlayBackCapability attach and detach the Tick handler, and Dispose detaches it and clears
 * every command.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Ofm.Common.Utilities;
using System.Windows.Threading;
using System.Windows;
using System.Windows.Input;
using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.Common
{
    public class PlayBackCapableDateIterator : DateIterator, IPlayBackCapable, IDisposable
    {
        private int _timeDelayInMilliSeconds = 125;
        public int TimeDelayinMilliSeconds
        {
            get { return _timeDelayInMilliSeconds; }
            set
            {
                _timeDelayInMilliSeconds = value;
                // Only positive delays rebuild interval, so setting 250 gives 250 ms between
                // steps, while 0 or a negative value is stored and announced but leaves the
                // previous interval in use.
                if (value > 0)
                {
                    interval = new TimeSpan(0, 0, 0, 0, _timeDelayInMilliSeconds);
                }
                OnPropertyChanged("TimeDelayinMilliSeconds");
            }
        }
        private TimeSpan interval;
        private DispatcherTimer playbackTimer;
        /// <summary>
        /// The default returns false, so a tick before Animate or ReverseAnimate stops the timer at
        /// once.
        /// </summary>
        private Func<bool> changeDateFunc = () => { return false; };
        public ICommand TimeRangeLastCommand { get; set; }
        public ICommand TimeRangeFirstCommand { get; set; }
        public ICommand TimeRangeNextCommand { get; set; }
        public ICommand TimeRangePreviousCommand { get; set; }
        public ICommand TimeRangeAnimateCommand { get; set; }
        public ICommand TimeRangeStopAnimationCommand { get; set; }
        public ICommand TimeRangeReverseAnimateCommand { get; set; }

        public PlayBackCapableDateIterator()
        {
            // Going through the property rather than the field is what fills interval; the field
            // initializer alone would leave it at zero.
            TimeDelayinMilliSeconds = 125;
            playbackTimer = new DispatcherTimer();
            PrepareCommands();
            InitiatePlayBackCapability();
        }
        /// <param name="dateRange"></param>
        /// <param name="currentIndex"></param>
        public PlayBackCapableDateIterator(IEnumerable<DateTime> dateRange, int currentIndex = -1) : base(dateRange, currentIndex)
        {
            TimeDelayinMilliSeconds = 125;
            playbackTimer = new DispatcherTimer();
            PrepareCommands();
            InitiatePlayBackCapability();
        }

        /// <summary>
        /// Set to 1 when Tick is attached and decremented when it is detached, so repeated
        /// InitiatePlayBackCapability calls attach the handler only once until
        /// CeasePlayBackCapability runs.
        /// </summary>
        private int subscriptionCounter;

        public void InitiatePlayBackCapability()
        {
            if (subscriptionCounter <= 0)
            {
                subscriptionCounter = 1;
                playbackTimer.Tick += playbackTimer_Tick;
            }

        }

        private void PrepareCommands()
        {
            TimeRangeLastCommand = new RelayCommand((x) =>
            {
                StopAnimation();
                GoToLastDate();
            }, (x) => { return !CurrentDate.Equals(MaxDate); });
            TimeRangeFirstCommand = new RelayCommand((x) =>
            {
                StopAnimation();
                GoToFirstDate();
            }, (x) => { return !CurrentDate.Equals(MinDate); });
            TimeRangeNextCommand = new RelayCommand((x) =>
            {
                StopAnimation();
                GoToNextDate();
            }, (x) => { return !CurrentDate.Equals(MaxDate); });
            TimeRangePreviousCommand = new RelayCommand((x) =>
            {
                StopAnimation();
                GoToPreviousDate();
            }, (x) => { return !CurrentDate.Equals(MinDate); });
            TimeRangeAnimateCommand = new RelayCommand((x) => { Animate(); }, (x) => { return !CurrentDate.Equals(MaxDate); });
            TimeRangeStopAnimationCommand = new RelayCommand((x) => { 
                // Stop is enabled whenever the range holds more than one date, whether or not
                // playback is running.
                StopAnimation();}, (x) => { return DateRange.Count > 1; });
            TimeRangeReverseAnimateCommand = new RelayCommand((x) => { ReverseAnimate(); }, (x) => { return !CurrentDate.Equals(MinDate); });
        }
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void playbackTimer_Tick(object sender, EventArgs e)
        {
            bool canMove = changeDateFunc();
            // Timer-driven moves involve no user input, so WPF is told to re-query CanExecute and
            // the buttons follow the new current date.
            CommandManager.InvalidateRequerySuggested();
            if (!canMove)
            {
                StopAnimation();
            }
        }
        public void Animate()
        {
            changeDateFunc = GoToNextDate;
            // The delay is copied into the timer only here, so a delay changed during playback
            // applies from the next Animate or ReverseAnimate call.
            playbackTimer.Interval = interval;
            playbackTimer.Start();
        }
        public void StopAnimation()
        {
            //stop the timer
            playbackTimer.Stop();
        }
        public void ReverseAnimate()
        {
            changeDateFunc = GoToPreviousDate;
            playbackTimer.Interval = interval;
            playbackTimer.Start();
        }
        public void CeasePlayBackCapability()
        {
            if (playbackTimer != null)
            {
                playbackTimer.Stop();
                playbackTimer.Tick -= playbackTimer_Tick;
                // Decrementing lets a later InitiatePlayBackCapability attach the handler again.
                subscriptionCounter--;
            }
        }

        public void Dispose()
        {
            CeasePlayBackCapability();
            // After this, bound controls see no command and stay inert.
            TimeRangeLastCommand = null;
            TimeRangeFirstCommand = null;
            TimeRangeNextCommand = null;
            TimeRangePreviousCommand = null;
            TimeRangeAnimateCommand = null;
            TimeRangeStopAnimationCommand = null;
            TimeRangeReverseAnimateCommand = null;
        }
    }
}
