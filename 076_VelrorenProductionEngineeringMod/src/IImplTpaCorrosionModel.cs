using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// This model holds the settings for the corrosion assessment of a pipe.
    /// </summary>
    public interface IImplTpaCorrosionModel : IImplModelItem
    {
        /// <summary>
        /// Corrosion Assessment Year
        /// </summary>
        [DefaultValue(int.MinValue)]
        int CorrosionAssessmentYear { get; set; }

        /// <summary>
        /// Property <c>OxygenOrBacteria</c> to choose if the annulus is
        /// filled with oxygen or bacteria
        /// </summary>
        [DefaultValue(false)]
        bool OxygenOrBacteria { get; set; }
        
        /// <summary>
        /// Pipe Deployment Year
        /// </summary>
        [DefaultValue(int.MinValue)]
        int PipeDeploymentYear { get; set; }
        
        /// <summary>
        /// Property <c>PowderOrDebris</c> to choose if the annulus is
        /// filled with powder or other debris
        /// </summary>
        [DefaultValue(false)]
        bool PowderOrDebris { get; set; }
        
        /// <summary>
        /// Property <c>PreExistingDamage</c> to choose if the pipe has preexisting damages with wall
        /// loss equal to or greater than 5% or less than 5%
        /// </summary>
        [DefaultValue(false)]
        bool PreExistingDamage { get; set; }
        
    }
}
