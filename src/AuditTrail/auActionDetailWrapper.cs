/*
 * Copies one audit action detail entity into a plain object linked to its parent action wrapper,
 * and collects such objects in a list that describes its columns to data binding. The constructor
 * checks both arguments and checks that the detail belongs to the given action. It then copies the
 * detail's entity, id, old and new values and property name. The collection answers ITypedList
 * queries with the wrapper type's own properties, so a bound control can build its columns without
 * looking at any item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using IdeaBlade.EntityModel;

using DomainModelAuditTrail;

namespace DomainModel.AuditTrail
{
    public class auActionDetailWrapper
    {
        #region Properties

        /// <summary>
        /// Backing field for Action, written only through the protected setter, which the
        /// constructor calls once.
        /// </summary>
        private auActionWrapper m_Action;
        public auActionWrapper Action
        {
            get
            {
                return m_Action;
            }
            protected set
            {
                m_Action = value;
            }
        }

        private object m_Entity;
        public object Entity
        {
            get
            {
                return m_Entity;
            }
            set
            {
                m_Entity = value;
            }
        }

        private Guid m_InternalId;
        public Guid InternalId
        {
            get
            {
                return m_InternalId;
            }
            set
            {
                m_InternalId = value;
            }
        }

        private string m_NewValue;
        public string NewValue
        {
            get
            {
                return m_NewValue;
            }
            set
            {
                m_NewValue = value;
            }
        }

        private string m_OldValue;
        public string OldValue
        {
            get
            {
                return m_OldValue;
            }
            set
            {
                m_OldValue = value;
            }
        }

        private string m_PropertyName;
        public string PropertyName
        {
            get
            {
                return m_PropertyName;
            }
            set
            {
                m_PropertyName = value;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Throws ArgumentNullException for either null argument, and ArgumentException when the
        /// detail's Action has a different InternalId than the wrapper passed in.
        /// </summary>
        public auActionDetailWrapper(auActionDetail actionDetail, auActionWrapper action)
        {
            if (actionDetail == null)
            {
                throw new ArgumentNullException("actionDetail");
            }

            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            if (actionDetail.Action.InternalId.Equals(action.InternalId) == false)
            {
                throw new ArgumentException("action InternalId mismatch.");
            }

            this.Action = action;

            // The values are read once here, so later edits to actionDetail do not show up in
            // these properties.
            this.Entity = actionDetail.EntityAspect.Entity;
            this.InternalId = actionDetail.InternalId;
            this.NewValue = actionDetail.NewValue;
            this.OldValue = actionDetail.OldValue;
            this.PropertyName = actionDetail.PropertyName;
        }

        #endregion
    }

    #region auActionDetailWrapperCollection

    public class auActionDetailWrapperCollection : List<auActionDetailWrapper>, ITypedList
    {
        #region ITypedList Implementation

        /// <summary>
        /// listAccessors is ignored, so every call returns the descriptors of
        /// auActionDetailWrapper, including Action and Entity.
        /// </summary>
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            return TypeDescriptor.GetProperties(typeof(auActionDetailWrapper));
        }

        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            // A fixed list name is returned whatever accessors are passed.
            return "ActionDetails";
        }

        #endregion
    }

    #endregion
}
