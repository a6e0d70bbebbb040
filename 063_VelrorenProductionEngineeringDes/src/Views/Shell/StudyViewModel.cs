using System;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
	/// <summary>
	/// <see cref="Study"/> view model 
	/// </summary>
	public class StudyViewModel : DomainObjectPropertyBagViewModel<Study>, IComparable<StudyViewModel>
	{
		#region Constructors

		/// <summary>
		/// see base
		/// </summary>
		/// <param name="model"></param>
		public StudyViewModel(Study model)
			: this(ServiceDirectory.GetService<IStudyService>(), model)
		{

		}

		/// <summary>
		/// see base
		/// </summary>
		/// <param name="studyService"></param>
		/// <param name="model"></param>
		public StudyViewModel(IStudyService studyService, Study model)
			: base(model)
		{
			if (studyService == null) throw new ArgumentNullException("studyService");
		}

		#endregion

		#region Properties [Override/Public]

		/// <summary>
		/// Gets an image associated with object - this is used to display in the selection list.
		/// </summary>
		public override System.Windows.Media.ImageSource Image
		{
			get { return ImageKey.Study.ToImageSource(ImageSizes.Size16x16); }
		}

		#endregion

		#region Methods[Override/Public]
		/// <summary>
		/// Returns a <see cref="System.String"/> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			return (DataSource != null && DataSource.IsGood ? DataSource.Name : base.ToString());
		}

		/// <summary>
		/// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
		/// </summary>
		/// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
		/// <returns>
		///   <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(object obj)
		{
			if (DataSource == null)
				return false;

			var other = obj as StudyViewModel;
			return other != null && DataSource.Equals(other.DataSource);
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>
		/// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
		/// </returns>
		public override int GetHashCode()
		{
			return DataSource == null ? 0 : DataSource.GetHashCode();
		}

		/// <summary>
		/// Interface IComparable
		/// </summary>
		/// <param name="other"></param>
		/// <returns></returns>
		public int CompareTo(StudyViewModel other)
		{
			if (other == null || other.DataSource == null)
				return 1;

			return DataSource == null ? -1 : DataSource.Name.CompareTo(other.DataSource.Name);
		}

		#endregion
	}
}
