using System.Collections;
using System.Drawing;
using System.IO;
using Quabedor.Shared.Images;

namespace Quabedor.Shared
{
	/// <summary>
	/// Values index the four-slot icon array in Icons, so their order must stay 16, 32, 48, 64.
	/// </summary>
	public enum IconSize{Size16,Size32,Size48,Size64}
	
	public class Icons 
	{
		private static Icons _defaultIcons = null;
		/// <summary>
		/// Maps an icon name to its Icon array; entries are never removed, and every Icons built
		/// from the same name shares one array.
		/// </summary>
		private static Hashtable _cachedIcons = new Hashtable();
		/// <summary>
		/// Built lazily on first call; the default set is itself built through the name
		/// constructor, so it is cached too.
		/// </summary>
		public static Icons GetDefaultIcons()
		{
			if(_defaultIcons == null)
			{
				_defaultIcons = new Icons("PrintSet4"); 
			}

			return _defaultIcons;
		}

		/// <summary>
		/// One slot per IconSize value; an unset slot stays null.
		/// </summary>
		private Icon [] _icons = new Icon[4];
		
		//Initializes the class with 16, 32 and 48 icons.
		public Icons(Icon icon16, Icon icon32, Icon icon48)
		{
			this[IconSize.Size16] = icon16;
			this[IconSize.Size32] = icon32;
			this[IconSize.Size48] = icon48;
		}

		//Initializes the class with 16, 32, 48 and 64 icons.
		public Icons(Icon icon16, Icon icon32, Icon icon48, Icon icon64)
		{
			this[IconSize.Size16] = icon16;
			this[IconSize.Size32] = icon32;
			this[IconSize.Size48] = icon48;
			this[IconSize.Size64] = icon64;
		}

		//Initializes the class with an icon name.
		public Icons (string IconName)
		{
			//Check the cache
			if(_cachedIcons.ContainsKey((object)IconName))
			{
				//In cache
				_icons = (Icon [])_cachedIcons[(object)IconName];
			}
			else
			{
				//Not in cache
				MultiIcon mi = new MultiIcon(IconName);
				
				//Get the icons
				try
				{
					for(int i = 0; i < mi.iconsInfo.Count; i++)
					{
						MultiIcon.iconEntry ie = (MultiIcon.iconEntry)mi.iconsInfo[i];
						// Only 8-bit entries are taken; when several share a height, the later one
						// wins.
						if(ie.BitCount == 8)
						{
							if(ie.Height == 16) this[IconSize.Size16] = mi.buildIcon(i);
							if(ie.Height == 32) this[IconSize.Size32] = mi.buildIcon(i);
							if(ie.Height == 48) this[IconSize.Size48] = mi.buildIcon(i);
							if(ie.Height == 64) this[IconSize.Size64] = mi.buildIcon(i);
						}
					}
				}
				catch
				{
					//.ico might not be valid, use default icons if any errors are caught.
				}
			
				//Add to cache
				_cachedIcons.Add(IconName, _icons);

				//Use default icons for any icons not found in .ico file
				if(this[IconSize.Size16] == null)
				{
					// If the default set itself lacks a size, this call re-enters the name
					// constructor, which finds the set in the cache, and the slot stays null.
					this[IconSize.Size16] = GetDefaultIcons()[IconSize.Size16];
				}
				if(this[IconSize.Size32] == null)
				{
					this[IconSize.Size32] = GetDefaultIcons()[IconSize.Size32];
				}
				if(this[IconSize.Size48] == null)
				{
					this[IconSize.Size48] = GetDefaultIcons()[IconSize.Size48];
				}
				
			}
		}

		//Initializes the class with a stream.
		public Icons (Stream stream)
		{
			// Icons read from a stream are not cached, so each call decodes again.
			MultiIcon mi = new MultiIcon(stream);
				
			//Get the icons
			try
			{
				for(int i = 0; i < mi.iconsInfo.Count; i++)
				{
					MultiIcon.iconEntry ie = (MultiIcon.iconEntry)mi.iconsInfo[i];
					if(ie.BitCount == 8)
					{
						if(ie.Height == 16) this[IconSize.Size16] = mi.buildIcon(i);
						if(ie.Height == 32) this[IconSize.Size32] = mi.buildIcon(i);
						if(ie.Height == 48) this[IconSize.Size48] = mi.buildIcon(i);
						if(ie.Height == 64) this[IconSize.Size64] = mi.buildIcon(i);
					}
				}
			}
			catch
			{
				//.ico might not be valid, use default icons if any errors are caught.
			}
		
			//Use default icons for any icons not found in .ico file
			if(this[IconSize.Size16] == null)
			{
				// Size64 gets no default and may stay null.
				this[IconSize.Size16] = GetDefaultIcons()[IconSize.Size16];
			}
			if(this[IconSize.Size32] == null)
			{
				this[IconSize.Size32] = GetDefaultIcons()[IconSize.Size32];
			}
			if(this[IconSize.Size48] == null)
			{
				this[IconSize.Size48] = GetDefaultIcons()[IconSize.Size48];
			}
				
		}
		
		public Icon this[IconSize size] 
		{
			get{return _icons[(int)size];}
			set{_icons[(int)size] = value;}
		}
	}
}
