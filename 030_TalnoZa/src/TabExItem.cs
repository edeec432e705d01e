namespace TalnoZa
{
    using System;
    using System.ComponentModel;
    using System.Text;

    /// <summary>
    /// Item to keep the main data needed to build the tabs of the TabExControl.
    /// </summary>
    public class TabExItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TabExItem"/> class.
        /// </summary>
        public TabExItem()
        {
            // Empty strings keep ToString and any drawing code from receiving null titles from the
            // parameterless constructor.
            this.Title = String.Empty;
            this.SubTitle = String.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TabExItem"/> class.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="subTitle">The sub title.</param>
        public TabExItem(string title, string subTitle)
        {
            // No null check here, so either value may be null; ToString then prints it as empty,
            // e.g. "Tab: Home - ".
            this.Title = title;
            this.SubTitle = subTitle;
        }

        /// <summary>
        /// Gets or sets an object which can be added by the user in runtime.
        /// </summary>
        /// <value>The tag.</value>
        [Browsable(false)]
        public object Tag { get; set; }

        /// <summary>
        /// Gets or sets the sub title.
        /// </summary>
        /// <value>The sub title.</value>
        public string SubTitle { get; set; }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title { get; set; }

        /// <summary>
        /// Returns the string representation of the object.
        /// </summary>
        /// <returns>String representing the object</returns>
        public override string ToString()
        {
            // Output has the form "Tab: Title - SubTitle", e.g. "Tab: Files - Recent".
            return new StringBuilder().AppendFormat(
                "Tab: {0} - {1}",
                this.Title,
                this.SubTitle).ToString();
        }
    }
}
