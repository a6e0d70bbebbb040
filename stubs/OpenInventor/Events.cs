// Stand-in for Open Inventor .NET (OIV.Inventor), which can't be had here: the input events a
// viewer hands to its event callback.
namespace OIV.Inventor.Events
{
    public class SoEvent
    {
        private readonly SbVec2s _position;

        public SoEvent(SbVec2s position)
        {
            _position = position;
        }

        public SbVec2s GetPosition()
        {
            return _position;
        }
    }

    public class SoMouseButtonEvent : SoEvent
    {
        public enum Buttons { ANY, BUTTON1, BUTTON2, BUTTON3, BUTTON4, BUTTON5 }

        public enum States { UP, DOWN, DOUBLE_CLICK }

        private readonly Buttons _button;
        private readonly States _state;

        public SoMouseButtonEvent(SbVec2s position, Buttons button, States state)
            : base(position)
        {
            _button = button;
            _state = state;
        }

        public Buttons GetButton()
        {
            return _button;
        }

        public States GetState()
        {
            return _state;
        }
    }

    public class SoLocation2Event : SoEvent
    {
        public enum EventSources { MOUSE_MOVE, MOUSE_ENTER, MOUSE_LEAVE, OTHER }

        private readonly EventSources _source;

        public SoLocation2Event(SbVec2s position, EventSources source)
            : base(position)
        {
            _source = source;
        }

        public EventSources GetEventSource()
        {
            return _source;
        }
    }

    public class SoMouseWheelEvent : SoEvent
    {
        private readonly int _delta;

        public SoMouseWheelEvent(SbVec2s position, int delta)
            : base(position)
        {
            _delta = delta;
        }

        public int GetDelta()
        {
            return _delta;
        }
    }
}
