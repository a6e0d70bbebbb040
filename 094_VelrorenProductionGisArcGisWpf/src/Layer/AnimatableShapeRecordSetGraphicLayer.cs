/*
 * Shows an animated series of shape record sets on the map as one graphics layer and drives play,
 * pause, stop, step and repeat over the frames. A timer tick moves the frame cursor forward or
 * backward and then redraws from the current frame. The first frame adds its records as graphics,
 * and each later frame overwrites those graphics by index. Play, Pause, Stop, Set and SetFirst
 * share the pass counter, direction and frozen flag that Scroll reads on each tick.
 */
using System;
using ESRI.ArcGIS.Client.Symbols;
using ESRI.ArcGIS.Client;
using Velroren.Production.Gis.Data;
using ESRI.ArcGIS.Client.Geometry;
using Velroren.Production.Gis.ArcGisWpf.Renderer;
using System.Windows;
using System.Windows.Controls;
using Velroren.Production.Gis.Layer;
using Velroren.Production.Gis.ArcGisWpf.Map;
using System.Timers;
using Velroren.Production.Gis.Animation;

using System.Threading;

namespace Velroren.Production.Gis.ArcGisWpf.Layer
{
    public class AnimatableShapeRecordSetGraphicLayer : ShapeRecordSetGraphicLayer, IAnimationPlayer, IAnimationCreator
    {
        static int DEFAULTINTERVAL = -1;
        static int DEFAULTDURATION = -1;

        static string _locker = "MyLock";

        public event EventHandler<EventArgs> OnOpenAnimation;
        public event EventHandler<EventArgs> OnCloseAnimation;

        /// <summary>
        /// Frame source: Current must be a HistoricalShapeRecordSet for a frame to be drawn.
        /// </summary>
        private AnimatableShapeRecordSet _animationSet;

        /// <summary>
        /// When true, ticks do not move the cursor and only redraw the current frame.
        /// </summary>
        private Boolean _frozen;

        private Boolean _playing;

        /// <summary>
        /// The frame last drawn; null until the first frame is drawn, which decides between adding
        /// graphics and updating them.
        /// </summary>
        private HistoricalShapeRecordSet _historicalShapeRecordSet;

        private int _interval = DEFAULTINTERVAL;

        private int _duration = DEFAULTDURATION;

        private int _repeat = 1;

        private int _passes = 1;

        private Boolean _paused;

        private Boolean _reverse;


        private Boolean _forever;


        private Boolean forward = true;


        /// <summary>
        /// Number of times a move has failed because the cursor reached an end since Play last
        /// started from the beginning.
        /// </summary>
        private int _count;

        private System.Timers.Timer _updateTimer;

        private System.Timers.Timer _movieTimer;

        private bool _movieEnabled;
        private MovieFormatType _movieFormat;
        private string _movieFile;
        private bool _turbo;
        private int _movieFrameRate = 1;
        

        public AnimatableShapeRecordSetGraphicLayer(IMap map, AnimatableShapeRecordSet animationSet) : base()
        {
            Initialize(map, animationSet);
        }

        /// <summary>
        /// The map must be the concrete Map.Map type; otherwise the as-cast yields null and reading
        /// _mapControl throws. Both timers start disabled at 1000 ms, and only the update timer is
        /// wired to a handler.
        /// </summary>
        protected void Initialize(IMap map, AnimatableShapeRecordSet animationSet)
        {
            ((IBasicLayer)this).Id = animationSet.Id;
            _map = map;
            _userControl = (_map as Map.Map)._mapControl as UserControl;
            _animationSet = animationSet;
            SymbolRenderer = animationSet.SymbolRenderer;
            _updateTimer = new System.Timers.Timer(1000d);
            _movieTimer = new System.Timers.Timer(1000d);
            _updateTimer.Enabled = false;
            _movieTimer.Enabled = false;

            _updateTimer.Elapsed += OnLayerUpdateEvent;
        }

        public IAnimatableSet AnimatableSet
        {
            get {
                return _animationSet;
            }
        }

        public void Open()
        {
            OnRaiseOpenAnimation(null);
        }

        protected virtual void OnRaiseOpenAnimation(EventArgs args)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            EventHandler<EventArgs> handler = OnOpenAnimation;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        public void Close()
        {
            OnRaiseCloseAnimation(null);
        }

        protected virtual void OnRaiseCloseAnimation(EventArgs args)
        {
            EventHandler<EventArgs> handler = OnCloseAnimation;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        public void OpenPlay()
        {
            
        }

        public void ClosePlay()
        {
            
        }


        public void Play()
        {
            // A fresh start rewinds to the first frame and resets the counters; resuming after
            // Pause keeps the current frame, direction and count.
            if (!_paused)
            {
                _animationSet.MoveFirst();
                ActivateCurrent();

                _frozen = false;
               _playing = true;
                forward = true;
                _count = 0;
                _passes = _repeat;

                if (_reverse)
                {
                    // With reverse on, each back-and-forth sweep counts as two passes, so doubling
                    // keeps the requested repeat as full round trips. Repeat itself is left as set.
                    _passes *= 2;
                }
                if (_forever)
                {
                    // Forever overrides the pass count with Int32.MaxValue so it is never
                    // realistically reached.
                    _passes = Int32.MaxValue;
                }

                StartAnimation();
                StartMovie();
            }
            else
            {
                StartAnimation();
                StartMovie();

                _paused = false;
                _playing = true;
            }
        }
        

        /// <summary>
        /// System.Timers.Timer raises Elapsed on thread-pool threads, so a slow Scroll could
        /// overlap the next tick; the lock runs ticks one at a time. gotcha is set only if the lock
        /// was taken, so finally releases it only then.
        /// </summary>
        private void OnLayerUpdateEvent(object sender, ElapsedEventArgs e)
        {
           
            bool gotcha = false;
            string key = null;
            try
            {
                Monitor.Enter(key = _locker, ref gotcha);            
                Scroll();               
            }
            finally
            {
                if (gotcha)
                    Monitor.Exit(key);
            }
            

        }
        /// <summary>
        /// Trace with Repeat 2 and Reverse on, so passes is 4: the forward end gives count 1 and
        /// flips to backward, the start gives 2 and flips forward, the end gives 3, and at the
        /// start count reaches 4 and play freezes on the first frame. Without Reverse, passes is 2:
        /// the end gives count 1 and wraps to the first frame, and the next end freezes on the last
        /// frame.
        /// </summary>
        private void Scroll()
        {
            if (!_frozen)
            {

                var ok = true;
                if (forward)
                {
                    ok = _animationSet.MoveNext();
                }
                else
                {
                    ok = _animationSet.MovePrevious();
                }
                if (!ok)
                {
                    // A failed move means the cursor hit an end, which counts as one completed
                    // pass.
                    _count++;
                    if (_count == _passes)
                    {
                        // Pins the cursor to the end it was moving toward, so the final frame
                        // shown matches the direction of the last pass.
                        _frozen = true;
                        if (forward)
                        {
                            _animationSet.MoveLast();

                        }
                        else
                        {
                            _animationSet.MoveFirst();
                        }

                        StopAnimation();
                    }
                    else if (_reverse)
                    {
                        // After flipping, one step is taken at once so the end frame is not shown
                        // twice in a row.
                        forward = !forward;
                        if (!forward)
                        {
                            ok = _animationSet.MovePrevious();
                        }
                        else
                        {
                            ok = _animationSet.MoveNext();
                        }

                    }
                    else
                    {
                        _animationSet.MoveFirst();
                    }

                }




            }

            // Runs on every tick, frozen or not, so the current frame is redrawn even when the
            // cursor did not move.
            ActivateCurrent();
        }


        public void Stop()
        {
            StopAnimation();
            _paused = false;
            _playing = false;

        }

        private void StartAnimation()
        {
            _updateTimer.Enabled = true;
        }

        private void StopAnimation()
        {
           _updateTimer.Enabled = false;
        }
        private void StartMovie()
        {
        }
        private void StopMovie()
        {
        }
        public void Pause()
        {
            StopAnimation();
            _paused = true;
            _playing = false;
            StopMovie();
        }

        /// <summary>
        /// Jumps to the frame with the given key and holds it there: the timer is stopped and
        /// frozen blocks movement, yet Playing reports true.
        /// </summary>
        public void Set(String key)
        {
            Stop();
            _animationSet.MoveKey(key);
            ActivateCurrent();

            _frozen = true;
            _playing = true;
        }

        private void ActivateCurrent()
        {
            // Checked before the assignment below, so it is true only on the first frame ever
            // drawn.
            var hadNoGraphics = _historicalShapeRecordSet == null;
            var hsrSet = _animationSet.Current as HistoricalShapeRecordSet;
            if (hsrSet != null)
            {
                _historicalShapeRecordSet = hsrSet;
                if (hadNoGraphics)
                {
                    AddShapeRecordSet(_historicalShapeRecordSet);
                }
                else
                {
                    // Graphics are reused by position, so each frame's record i replaces the
                    // graphic the first frame created at i.
                    for (int i = 0; i < _historicalShapeRecordSet.Count; i++)
                    {
                        var hsr = _historicalShapeRecordSet.Get(i) as HistoricalShapeRecord;
                        SetGraphic(i, hsr, null);
                    }
                }
            }

        }



        public void SetFirst()
        {
            Stop();
            _animationSet.MoveFirst();
            ActivateCurrent();
            _frozen = true;
        }

        /// <summary>
        /// Values of zero or less are stored but leave the timer at its previous period. Duration
        /// is derived in whole seconds with integer division: 500 ms over 20 frames gives 500 * 20
        /// / 1000 = 10.
        /// </summary>
        public int Interval
        {
            get
            {
                return _interval;
            }
            set
            {

                _interval = value;
                if (_interval > 0)
                {
                    _updateTimer.Interval = (double)_interval;
                    _duration = _interval * _animationSet.Count / 1000;
                }
            }
        }

        /// <summary>
        /// A value of zero or less is stored but does not change the interval or the timer.
        /// </summary>
        public int Duration
        {
            get
            {
                return _duration;
            }
            set
            {
                _duration = value;
                if (_duration > 0)
                {
                    SetIntervalFromDuration();
                    _updateTimer.Interval = (double)_interval;
                }
            }
        }

        /// <summary>
        /// Spreads the duration over all frames: 10 s over 20 frames gives 10000 / 20 = 500 ms.
        /// With Reverse on, a round trip shows each frame twice, so this halves the interval to 250
        /// ms.
        /// </summary>
        private void SetIntervalFromDuration()
        {
            _interval = _duration * 1000 / _animationSet.Count;

            if (_reverse)
                _interval /= 2;
        }

        public int Repeat
        {
            get
            {
                return _repeat;
            }
            set
            {
                _repeat = value;
            }
        }

        public Boolean Reverse
        {
            get
            {
                return _reverse;
            }
            set
            {
                _reverse = value;
            }
        }

        public Boolean Forever
        {
            get
            {
                return _forever;
            }
            set
            {
                _forever = value;
            }
        }
        public Boolean Playing
        {
            get
            {
                return _playing;
            }
            
        }

        public Boolean Paused
        {
            get
            {
                return _paused;
            }
            
        }

        public Boolean Turbo
        {
            get
            {
                return _turbo;
            }
            set
            {
                _turbo = value;
            }
            
        }

        public MovieFormatType Format
        {
            get
            {
                return _movieFormat;
            }
            set
            {
                _movieFormat = value;
            }

        }

        public string File
        {
            get
            {
                return _movieFile;
            }
            set
            {
                _movieFile = value;
            }

        }

        /// <summary>
        /// Rates of zero or less become 1 frame per second. The movie timer period is 1000 divided
        /// by the rate using integer division, so 25 fps gives 40 ms and 3 fps gives 333 ms.
        /// </summary>
        public int FrameRate
        {
            get
            {
                return _movieFrameRate;
            }
            set
            {
                _movieFrameRate = value;
                if (_movieFrameRate <= 0)
                {
                    _movieFrameRate = 1;
                }

                Int32 interval = 1000/_movieFrameRate;
                _movieTimer.Interval = (double)interval;

            }
        }
        public bool Enabled
        {
            get {
                return _movieEnabled;
            }
            set {
                _movieEnabled = value;
            }
        }
    }
}
