using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.UI;
using System.Windows.Input;

namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
	#region Class: SupportItemViewModel

	/// <summary>
	/// The class for Support support item view-model
	/// </summary>
	public class SupportItemViewModel : ViewModel
	{
		#region Fields
		private readonly string _title;
		private readonly ImageKey _image;
		private string _description;
		private ICommand _command;
		#endregion
	
		#region Constructors

		/// <summary>
		/// Constructs a new instance of <see cref="SupportItemViewModel"/>
		/// </summary>
		/// <param name="title">the title used on UI</param>
		/// <param name="imageKey">the image used on UI</param>
		/// <param name="description">description on UI</param>
		/// <param name="command">the action for this item on UI, for example to open a web page when the item click</param>
		/// <exception cref="System.ArgumentNullException">one of arguments is null or empty</exception>
		public SupportItemViewModel(string title, ImageKey imageKey, string description, ICommand command)
		{
			if (string.IsNullOrWhiteSpace(title))
				throw new System.ArgumentNullException("title");
			if (imageKey == null)
				throw new System.ArgumentNullException("imageKey");
			if (string.IsNullOrWhiteSpace(description))
				throw new System.ArgumentNullException("description");
			if (command == null)
				throw new System.ArgumentNullException("command");
			
			_title = title;
			_image = imageKey;
			Description = description;
			Command = command;
		}

		#endregion
	
		#region Properties [Override/Public]

		/// <summary>
		/// Gets the title used on UI
		/// </summary>
		public override string Title
		{
			get { return _title; }
		}

		/// <summary>
		/// Gets the image used on UI
		/// </summary>
		public override System.Windows.Media.ImageSource Image
		{
			get { return _image.ToImageSource(ImageSizes.Size64x64); }
		}

		/// <summary>
		/// Gets the description on UI
		/// </summary>
		public string Description
		{
			get { return _description; }
			private set { _description = value; }
		}

		/// <summary>
		/// Gets the Command
		/// </summary>
		public ICommand Command
		{
			get { return _command; }
			private set { _command = value; }
		}
		#endregion
	}
	#endregion
}
