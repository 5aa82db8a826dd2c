using System.Collections.Generic;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Mfu
{
    /// <summary>
    /// Tree structure that consists of categories
    /// </summary>
    public class TreeData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TreeData"/> class.
        /// </summary>
        /// <param name="categoryList">The category list.</param>
        public TreeData(List<Category> categoryList)
        {
            // Stores the list the caller passed, not a copy, so later changes to it show here.
            CategoryList = categoryList;
        }

        /// <summary>
        /// Gets the category list.
        /// </summary>
        /// <value>
        /// The category list.
        /// </value>
        public List<Category> CategoryList
        {
            get;
            private set;
        }
    }
}
