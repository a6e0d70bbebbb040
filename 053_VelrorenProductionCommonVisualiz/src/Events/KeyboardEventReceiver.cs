using System.Collections.Generic;
using System.Windows.Input;
using Velroren.Production.Common.Visualization.Drawing.Events;

namespace Velroren.Production.Common.Visualization.Drawing.Impl.Events
{
    /// <summary>
    /// Turns each global key press into a key-press translator: published to the host when the
    /// key goes down, committed and disposed when it comes up. Repeats of a held key are ignored.
    /// </summary>
    internal sealed class KeyboardEventReceiver : EventReceiver
    {
        private readonly IEventHandlerHostInternal _host;
        private readonly Dictionary<Key, IKeyPressEventTranslatorInternal> _pressed = new Dictionary<Key, IKeyPressEventTranslatorInternal>();

        public KeyboardEventReceiver(IEventHandlerHostInternal host)
        {
            _host = host;
        }

        public override void OnGlobalKeyDown(Key key)
        {
            if (_pressed.ContainsKey(key))
                return;

            var translator = new KeyPressEventTranslator(key);
            _pressed.Add(key, translator);
            translator.Publish(_host);
        }

        public override void OnGlobalKeyUp(Key key)
        {
            if (!_pressed.TryGetValue(key, out var translator))
                return;

            _pressed.Remove(key);
            translator.Commit();
            translator.Dispose();
        }
    }

    internal sealed class KeyPressEventTranslator : EventTranslator<IKeyPressInteraction>, IKeyPressEventTranslatorInternal
    {
        public KeyPressEventTranslator(Key key)
        {
            Key = key;
        }

        public Key Key { get; }

        public override void Publish(IEventHandlerHostInternal eventHandlerHost)
        {
            eventHandlerHost.PublishGlobalKeyBeginPress(this);
        }

        protected override void OnInstalled(IKeyPressInteraction interaction)
        {
            interaction.Start(Key);
        }

        public void Commit()
        {
            Apply(interaction => interaction.Commit());
        }
    }
}
