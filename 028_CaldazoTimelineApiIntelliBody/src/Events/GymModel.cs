/*
 * Holds a gym's name, address, web address, email, image and two option flags as an event type
 * built on EventBase. Each property reads and writes its own private field with no checks, so any
 * value, including a null string, is stored as given.
 */
using Caldazo.Timeline.Api;

namespace Caldazo.Timeline.Api.IntelliBody.Events
{
    public class GymModel : EventBase
    {
        string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        
        string _Address;
        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
        }
        
        string _Url;
        public string Url
        {
            get { return _Url; }
            set { _Url = value; }
        }
        
        /// <summary>
        /// The image is kept as a DataRef value rather than as a string like the fields around it.
        /// </summary>
        DataRef _ImageRef;
        public DataRef ImageRef
        {
            get { return _ImageRef; }
            set { _ImageRef = value; }
        }
        
        string _Email;
        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }

        /// <summary>
        /// Both option flags start false, because nothing in this class sets them.
        /// </summary>
        bool _OptCanChangeExerciseWeight;
        public bool OptCanChangeExerciseWeight 
        {
            get { return _OptCanChangeExerciseWeight; }
            set { _OptCanChangeExerciseWeight = value; }
        }

        bool _UseWeightMeasurementBehavior;
        public bool UseWeightMeasurementBehavior
        {
            get { return _UseWeightMeasurementBehavior; }
            set { _UseWeightMeasurementBehavior = value; }
        }
    }
}
