using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.GeographicalNetwork.Views;
using Velroren.Production.Engineering.GISNetwork.Map;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.GISNetwork.ViewModels
{
	/// <summary>Viemodel for adding bookmark</summary>
	public class AddBookmarkViewModel : Velroren.Production.Engineering.Common.ViewModel
	{
		private readonly IReadOnlyCollection<Bookmark> existingBookmarks;

		private string bookmarkText = string.Empty;

		/// <summary>
		/// Creates a new instance of <see cref="T:Velroren.Production.Engineering.GISNetwork.ViewModels.AddBookmarkViewModel" />
		///  </summary>
		public AddBookmarkViewModel(IReadOnlyCollection<Bookmark> bookmarks)
		{
			existingBookmarks = bookmarks;
		}

		/// <summary>
		///  Bookmark Text to save
		/// </summary>
		public string BookmarkText
		{
			get
			{
				return bookmarkText;
			}
			set
			{
				bookmarkText = value;
				OnPropertyChanged(XorTextHelper.ApplyXor("", 55511));
			}
		}

		/// <summary>View Title</summary>
		public override string Title => CoreStrings.BookmarkAddTitle;

		/// <summary>
		/// Performs actual validation logic and returns the error text associated with the property with given name.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <returns>The error message for the specified property.</returns>
		protected override string GetPropertyError(string propertyName)
		{
			if (propertyName == XorTextHelper.ApplyXor("", 55511) && !ValidateBookmarkText(out var errorMessage))
			{
				return errorMessage;
			}
			return base.GetPropertyError(propertyName);
		}

		/// <summary>
		/// Called when this ViewModel has been validated successfully.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.Boolean" /> value indicating whether the view model has been successfully validated or
		/// not.
		/// </returns>
		protected override bool OnValidate()
		{
			return ValidateBookmarkText(out var _);
		}

		private bool ValidateBookmarkText(out string errorMessage)
		{
			errorMessage = string.Empty;
			if (string.IsNullOrEmpty(bookmarkText))
			{
				errorMessage = CoreStrings.BookmarkErrorNoName;
				return false;
			}
			if (existingBookmarks.FirstOrDefault(HasSameName) != null)
			{
				errorMessage = CoreStrings.BookmarkErrorExists;
				return false;
			}
			return true;
		}

		private bool HasSameName(Bookmark l)
		{
			return l.Name == bookmarkText;
		}
	}
}
