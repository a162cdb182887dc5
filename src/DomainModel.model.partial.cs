using System.Runtime.Serialization;

namespace DomainModel
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.Design;
    using IdeaBlade.Core;
    using IdeaBlade.EntityModel;
    using IdeaBlade.Validation;
    
    [DataContract(IsReference = true)]
        [DefaultEntitySetName("SkillConDataWarehouseContext.dwSysConfigs")]
        [DataSourceKeyName("SkillConDataWarehouseContext")]
        public partial class dwSysConfig : Entity
    {
    }

}
