namespace com.obrotro.wi.util.path
{
	/// <summary>
	/// Result of TokenizedPath.getAncestry; at most one of descendant and ancestor is set by that
	/// method.
	/// </summary>
	public class PathAncestry
	{
		private bool descendant;
		private bool ancestor;
		private TokenizedPath separatingPath;
        
		/// <summary> Creates an ancestry object identifying an ancestry relationship,
		/// or equality, between two TokenizedPaths.
		/// 
		/// </summary>
		/// <param name="isDescendant">true if "this" path descends from the other path, false if it doesn't
		/// </param>
		/// <param name="isAncestor">true if "other" path descends from this path, false if it doesn't
		/// </param>
		/// <param name="separatingPath">the path of components that differentiates the paths
		/// </param>
		public PathAncestry(bool isDescendant, bool isAncestor, TokenizedPath separatingPath)
		{
			this.descendant = isDescendant;
			this.ancestor = isAncestor;
			this.separatingPath = separatingPath;
		}
		
		/// <summary> Identifies whether or not "this" path is a descendant of another
		/// path.
		/// </summary>
		/// <returns> true if "this" path descends from the other path, false if it doesn't
		/// </returns>
		public virtual bool isDescendant()
		{
			return descendant;
		}
		
		/// <summary> Identifies whether or not "this" path is an ancestor of another
		/// path.
		/// </summary>
		/// <returns> true if "this" path is an ancestor of the other path, false if it's not
		/// </returns>
		public virtual bool isAncestor()
		{
			return ancestor;
		}

        /// <summary>
        /// Both flags false means the paths matched component for component, with an empty
        /// separating path.
        /// </summary>
        public virtual bool isEquals()
        {
            return !(descendant || ancestor);
        }

		/// <summary> Identifies the path which separates the two paths, whose ancestry
		/// relationship was determined.
		/// </summary>
		/// <returns> the path from the parent path to the child path
		/// </returns>
		public virtual TokenizedPath getSeparatingPath()
		{
			return separatingPath;
		}
	}
}
