/*
 * Serializable base for models that tracks an edit state plus changed and deleted flags. Equality
 * and hashing use only these three values.
 */
using System;

namespace Caldazo.Interaction.Lib.Interaction.Models
{
    [Serializable]
    public class ModelBase
    {
        protected bool Equals(ModelBase other)
        {
            return ModelState == other.ModelState && IsChanged.Equals(other.IsChanged) && IsDeleted.Equals(other.IsDeleted);
        }

        /// <summary>
        /// Hash example: with (int)ModelState 2, IsChanged true and IsDeleted false, 2*397=794,
        /// 794^1=795, 795*397=315615, 315615^0=315615.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = (int) ModelState;
                hashCode = (hashCode*397) ^ IsChanged.GetHashCode();
                hashCode = (hashCode*397) ^ IsDeleted.GetHashCode();
                return hashCode;
            }
        }

        private ModelStates _modelState;

        public ModelStates ModelState
        {
            get { return _modelState; }
            // Setting Modified stores Edit instead and sets IsChanged. IsChanged is only or-ed
            // here, so setting another state later keeps it true.
            set
            {
                IsChanged |= value == ModelStates.Modified;
                _modelState = value == ModelStates.Modified ? ModelStates.Edit : value;
            }
        }

        public bool IsChanged { get; set; }

        public bool IsDeleted { get; set; }


        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Objects of different runtime types are never equal, even when their three values
            // match.
            if (obj.GetType() != GetType()) return false;
            return Equals((ModelBase)obj);
        }        
    }
}
