using System;

namespace Caldazo.Academy.Lib.SystemSettings
{
    /// <summary>
    /// Marks a system settings page with the title, subtitle and position DlgSystemSettings shows
    /// it under.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SettingsPageAttribute : Attribute
    {
        /// <summary>
        /// FirstOrder is 1 and the values count up to TenthOrder, which is 10.
        /// </summary>
        public enum Order
        {
            FirstOrder = 1,
            SecondOrder,
            ThirdOrder,
            FourthOrder,
            FifthOrder,
            SixthOrder,
            SeventhOrder,
            EighthOrder,
            NinthOrder,
            TenthOrder
        }

        private readonly string _title;
        private readonly string _subTitle;
        private readonly int _position;

        public int Position
        {
            get { return _position; }
        }

        public string Title
        {
            get { return _title; }
        }

        public string SubTitle
        {
            get { return _subTitle; }
        }

        /// <summary>
        /// Title and subtitle are shown as given. Position only sorts, so equal positions are
        /// allowed.
        /// </summary>
        public SettingsPageAttribute(string title, string subTitle, int position)
        {
            _title = title;
            _subTitle = subTitle;
            _position = position;
        }

        /// <summary>
        /// The cast puts enum and int positions on one scale: SecondOrder sorts the same as 2.
        /// </summary>
        public SettingsPageAttribute(string title, string subTitle, Order position)
            : this(title, subTitle, (int)position)
        {
        }
    }
}
