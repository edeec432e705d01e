/*
 * Yields a linearly growing sequence, in which each step returns InitialSpeed plus Acceleration
 * times a step counter that Start resets. GetNextProgression, overriding ProgressionBase, computes
 * each step, and the setters reject changes while the progression is running.
 */
using System;

namespace TalnoZa.Progressions
{
    public class MRUVProgression : ProgressionBase
    {

        #region Attributes

        private double mdblInitialSpeed;

        /// <summary>
        /// Counts steps since Start. It is incremented before use, so the first value uses 1, not
        /// 0.
        /// </summary>
        private int mintCurrentTime;

        private double mdblAcceleration;

        #endregion




        #region Properties

        public double InitialSpeed
        {
            get { return mdblInitialSpeed; }
            set
            {
                if (this.IsRunning)
                {
                    throw new InvalidOperationException("Não é possivel alterar InitialSpeed enquanto a progressão estiver em andamento");
                }
                mdblInitialSpeed = value;
            }
        }


        public double Acceleration
        {
            get { return mdblAcceleration; }
            set
            {
                if (this.IsRunning)
                {
                    throw new InvalidOperationException("Não é possivel alterar Acceleration enquanto a progressão estiver em andamento");
                }
                mdblAcceleration = value;
            }
        }
        #endregion

        #region Methods

        protected override double GetNextProgression()
        {
            double dblNewLabel;

            mintCurrentTime++;

            // With InitialSpeed 2 and Acceleration 0.5, successive calls give 2.5, then 3.0, then
            // 3.5.
            dblNewLabel = mdblInitialSpeed + (mdblAcceleration * mintCurrentTime);

            return dblNewLabel;
        }

        protected override void OnValueChanged()
        {
            
        }

        public override void Start()
        {
            // The counter is reset before base.Start so that a restart begins the sequence again.
            mintCurrentTime = 0;

            base.Start();
        }

        #endregion

        #region Constructor

        public MRUVProgression()
        { 
        }

        #endregion
    }
}
