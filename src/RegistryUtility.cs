using System;
using Microsoft.Win32;
using System.Windows.Forms;

namespace VSC
{
	/// <summary>
	/// Works on one registry path (subKey) under one hive (baseRegistryKey). Every read, write and
	/// delete uses that pair. It defaults to the current-user hive and a fixed path.
	/// </summary>
	public class RegistryUtility
	{

		/// <summary>
		/// Constructs the default registry path
		/// </summary>		
		public RegistryUtility()
		{
		
		}


		/// <summary>
		/// Constructs a custom registry path
		/// </summary>
		/// <param name="SubKey"> /// The path within the registry that we wish to manipulate </param> 
		public RegistryUtility(string SubKey, bool bAppend)
		{
			// An empty SubKey keeps the default path. With bAppend the text is joined with no
			// separator, so the caller supplies the backslash, e.g. "A" + "\\B" gives "A\\B".
			if(SubKey != "")
			{
				if(bAppend)
					subKey += SubKey;
				else
					subKey = SubKey;
			}
		}


		/// <summary>
		/// Add a subkey to the end of the path
		/// </summary>
		/// <param name="addSubKey"> 
		/// addSubKey is a string of the subkey to be added. No trailing slashed used.
		/// </param>
		public void	AddSubKey(string addSubKey)
		{
			// Plain concatenation: the caller must include any leading backslash, or two names run
			// together.
			subKey += addSubKey;
		}
			
		/// <summary>
		/// This is the base part of the registry that appliactions use which define
		/// if the changes will affect all users, or just the current user.
		/// </summary>
		public RegistryKey BaseRegistryKey
		{
			set
			{
				baseRegistryKey = value;
			}
			get
			{
				return baseRegistryKey;
			}
		}


		/// <summary>
		/// Bool variable which defines weather to display errors
		/// when present.
		/// </summary>
		public bool IsError
		{
			set
			{
				isError = value;
			}
			get
			{
				return isError;
			}
		}

		private bool isError;
	
		/// <summary>
		/// Replaced outright when the constructor gets bAppend false, which is how every caller
		/// shown uses it.
		/// </summary>
		string subKey = "SOFTWARE\\Sony Corporation\\PELVOVAN Security Center";
		/// <summary>
		/// Callers set Registry.LocalMachine to reach machine-wide settings; left alone, reads go
		/// to the current user only.
		/// </summary>
		RegistryKey baseRegistryKey = Registry.CurrentUser;

		
		/// <summary>
		/// Provide a clean and consistent way to display errors.
		/// </summary>
		/// <param name="e"> 
		/// e is a Exception object used to retrive the string error message.
		/// </param>
		/// <param name="Title"> 
		/// Title is string used to let the user know what the error occured when inserting, finding or removing a key.
		/// </param>
		void DisplayErrorMessage( Exception e, string Title)
		{
			// isError defaults to false, so failures are silent unless a caller turns it on, and
			// the return value is the only signal.
			if(this.isError)
				MessageBox.Show(e.Message, Title, MessageBoxButtons.OK,
					MessageBoxIcon.Error );
		}

		/// <summary>
		/// Read a key from the curent user application path from the registry and
		/// return the value stored under it.
		/// </summary>
		/// <param name="KeyName"> 
		/// KeyName is the key to find within the registry path.
		/// </param>
		/// <returns>returns a string value of the key's value entry. returns null if the key was not found</returns>
		public string Read (string KeyName)
		{	
			// Opening the registry key
			RegistryKey rk = baseRegistryKey ;
			// Open a subKey as read-only
			RegistryKey sk1 = rk.OpenSubKey(subKey);
			
			// returns null if the key is not found
			if(sk1 == null)
			{
				return null;
			}
			else
				try
				{
					// get the string data keyed to KeyName
					return sk1.GetValue(KeyName.ToUpper()).ToString();
				}catch(Exception e)
				{
					// if an error occurs display it to the user
					DisplayErrorMessage( e, "Reading from registry " + KeyName.ToUpper());					
					// A missing value lands here as well: GetValue returns null and ToString
					// throws. Callers therefore see null both for a missing key and for a missing
					// value.
					return null;
				}
				finally
				{
					sk1.Close();
				}
		}

		/// <summary>
		/// Write a new key to the current application path in the registry
		/// </summary>
		/// <param name="KeyName"> 
		/// KeyName is the string name of the command being written to the registry
		/// </param>
		/// <param name="Value">
		/// Value is the string value to be stored with the KeyName
		/// </param>
		/// <returns>returns a boolean true if sucessful false if unsucessful</returns>
		public bool Write (string KeyName, Object Value)
		{
			// CreateSubKey creates every missing level of the path. The name is upper-cased to
			// match Read; registry names ignore case.
			try
			{
				// Setting
				RegistryKey rk = baseRegistryKey ;
				// I have to use CreateSubKey 
				// (create or open it if already exits), 
				// 'cause OpenSubKey open a subKey as read-only
				using(RegistryKey sk1 = rk.CreateSubKey(subKey))
				{
					// Save the value
					sk1.SetValue(KeyName.ToUpper(), Value);
				}

				// True only means SetValue did not throw; the registry type follows the runtime
				// type of Value.
				return true;
			}
			catch(Exception e)
			{
				DisplayErrorMessage( e, "Writing to registry " + KeyName.ToUpper());
				return false;
			}
			
		}
		
		/// <summary>
		/// Delete the key and values stored with it
		/// </summary>
		/// <param name="KeyName"> 
		/// KeyName is the key name that we wish to be deleted from this path in the registry.
		/// </param>
		/// <returns>returns a boolean true if sucessful false if unsucessful </returns>
		public bool DeleteKey(string KeyName)
		{
		
			try
			{
				// Setting
				RegistryKey rk = baseRegistryKey ;
				// DeleteValue needs a writable key, so the path is opened through CreateSubKey,
				// which also creates it if absent.
				RegistryKey sk1 = rk.CreateSubKey(subKey);
				// If the RegistryKey exists, I delete it
				if(sk1 == null)
					return true;
				else
					sk1.DeleteValue(KeyName.ToUpper());

				return true;
			}
			catch(Exception e)
			{
				DisplayErrorMessage( e, "Deleting SubKey " + subKey);	
				// The one-argument DeleteValue throws when the name is absent, so deleting a
				// missing value returns false.
				return false;
			}
		}


		/// <summary>
		/// Retrieve the count of subkeys at the current key
		/// </summary>
		/// <returns>returns an int type count of subkeys 0 if it the key not found or if no sub keys are present</returns>
		public int GetKeyCount()
		{
			try
			{
				// instatiating another RegistryKey object
				RegistryKey rk = baseRegistryKey ;
				// When the path is absent, OpenSubKey returns null and SubKeyCount throws, so 0
				// covers both "no path" and "no subkeys".
				RegistryKey sk1 = rk.OpenSubKey(subKey);
                
				// retriveing the count of subkeys
				return sk1.SubKeyCount;
			}
			catch(Exception e)
			{
				DisplayErrorMessage( e, "SubKeyCount error: return 0");	

				// return 0 if no subkeys found
				return 0 ;
			}
		}


		/// <summary>
		/// Delete a specifie subkey tree found in the curretn path 
		/// </summary>
		/// <returns>A bool to determine if the operation succeded</returns>
		public bool DeleteSubKeyTree()
		{
			try
			{
				// instatiating another RegistryKey object
				RegistryKey rk = baseRegistryKey ;
				// Deletes the whole tree at subKey, children and values included; an absent path
				// counts as success.
				RegistryKey sk1 = rk.OpenSubKey(subKey);
				// If the RegistryKey exists
				if(sk1!=null)
					rk.DeleteSubKeyTree(subKey);

				return true;
			}
			catch(Exception e)
			{
				DisplayErrorMessage( e, "Deleting SubKey " + subKey);	
				return false;
			}	
		}


		/// <summary>
		/// Retrieve a bool to determine if the current path exists
		/// </summary>
		/// <returns>A bool to determine if the operation succeded</returns>
		public bool KeyExist()
		{
			// instatiating another RegistryKey object
			RegistryKey rk = baseRegistryKey ;
			// Checks only that the path opens, not that any value exists under it.
			RegistryKey sk1 = rk.OpenSubKey(subKey);
			// If the RegistryKey does not exist null is returned.
            		
			if(sk1==null)
				return false;
			else
			{
				sk1.Close();
				return true;
			}
		}
 
	}

}
