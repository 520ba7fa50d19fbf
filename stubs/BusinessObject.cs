// Stand-in for the QUAVIREX.Lince framework (not available here): the base of the business
// objects, written from their calls.
using System.Collections.Generic;

namespace QUAVIREX.Lince
{
    public abstract class BusinessObject
    {
        /// <summary>
        /// True once a property took a value other than the one it held.
        /// </summary>
        public bool isModified { get; set; }

        /// <summary>
        /// Environment the object was loaded on; DALObject.GetInstances sets it.
        /// </summary>
        public ClientEnvironment clientEnvironment { get; set; }

        /// <summary>
        /// Stores the value and marks the object modified only when it differs from the field.
        /// </summary>
        protected void SetIfChanged<T>(ref T field, T value)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                isModified = true;
            }
        }

        public abstract DALObject GetDAL();

        public abstract string GetKeyString();

        public abstract void SetKey(string keyString);

        public abstract string GetObjectDescription();
    }
}
