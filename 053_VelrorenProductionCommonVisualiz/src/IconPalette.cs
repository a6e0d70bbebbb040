/*
 * Hands out sequential ids for bitmaps and builds an icon view object for each on the dispatcher
 * thread, keeping them in an immutable dictionary that Get reads by id.
 */
using Velroren.Production.Common.Visualization.Primitives;
using System.Collections.Immutable;
using System.Drawing;
using System.Threading;
using System.Windows.Threading;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    public class IconPalette : IIconPaletteRegister, IIconPaletteGet
    {
        private readonly Dispatcher _dispatcher;
        private readonly IIconViewObjectFactory _factory;

        private ImmutableDictionary<int, IViewObject> _palette =
            ImmutableDictionary<int, IViewObject>.Empty;

        /// <summary>
        /// Starts at -1 so the first id handed out is 0.
        /// </summary>
        private int _counter = -1;

        public IconPalette(Dispatcher dispatcher, IIconViewObjectFactory factory)
        {
            _dispatcher = dispatcher;
            _factory = factory;
        }

        int IIconPaletteRegister.Register(Bitmap bmap)
        {
            int iconId = Interlocked.Increment(ref _counter);

            // Invoke waits until the icon is stored, so the returned id can be looked up at once.
            _dispatcher.Invoke(() => CreateIcon(iconId, bmap));

            return iconId;
        }

        /// <summary>
        /// An unregistered id yields null.
        /// </summary>
        IViewObject IIconPaletteGet.Get(int id)
        {
            if (_palette.ContainsKey(id))
            {
                return _palette[id];
            }
            else
            {
                return null;
            }
        }

        private void CreateIcon(int id, Bitmap bmap)
        {
            BitmapImageWrapper image = new BitmapImageWrapper(bmap);

            IViewObject viewObject = _factory.Create(null, image);
            // The dictionary is replaced, not changed in place, so a concurrent Get always reads a
            // complete snapshot.
            _palette = _palette.Add(id, viewObject);
        }
    }
}
