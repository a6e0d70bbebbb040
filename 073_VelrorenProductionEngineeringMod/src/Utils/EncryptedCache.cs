/*
 * Stores strings encrypted in per-user, per-assembly isolated storage under caller-given file
 * names and reads them back. Save encrypts through a SecureString conversion with a fixed key, and
 * Read reverses the same steps, so a file can be read only with that same key. Failures are logged
 * rather than thrown, and Read answers an empty string for a missing or unreadable file.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.Security;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Cloud.Utils
{
	public static class EncryptedCache
	{
		/// <summary>
		/// Save and Read both pass this key, so files written earlier can no longer be decrypted
		/// once it changes.
		/// </summary>
		private const string _defaultKey = "ENCRYPTION_KEY_PLACEHOLDER";
		public static void Save(string file, string content)
		{
			var storage = GetIsolatedStorage();
			try
			{
				// FileMode.Create replaces any earlier file of the same name, so each name holds
				// only the latest content.
				using (var stream = new IsolatedStorageFileStream(file, FileMode.Create, storage))
				{
					using (var writer = new StreamWriter(stream))
					{
						string encrypted = SecureStringUtility.ConvertToUNSecureString(DefaultCryptoServiceProvider.Encrypt(SecureStringUtility.ConvertToSecureString(content), _defaultKey));
						writer.WriteLine(encrypted);
					}
				}
			}
			catch (Exception e)
			{
				NuLogger.Error($"Failed to write content to cache: {e.Message}", LogCategories.User);
			}
		}

		public static string Read(string file)
		{
			var storage = GetIsolatedStorage();
			if(!storage.FileExists(file)) return string.Empty;
			try
			{
				using (var stream = new IsolatedStorageFileStream(file, FileMode.Open, storage))
				{
					using (var reader = new StreamReader(stream))
					{
						var text = reader.ReadToEnd();
						string content = SecureStringUtility.ConvertToUNSecureString(DefaultCryptoServiceProvider.Decrypt(SecureStringUtility.ConvertToSecureString(text), _defaultKey));
						// An empty or whitespace result is logged as an error but is still
						// returned to the caller.
						if(string.IsNullOrWhiteSpace(content)) NuLogger.Error("Failed to read from cache", LogCategories.User);
						else NuLogger.Info("Read from cache");
						return content;
					}
				}
			}
			catch (Exception e)
			{
				NuLogger.Error($"Failed to read from cache: {e.Message}", LogCategories.User);
			}

			return string.Empty;
		}

		public static bool Exist(string file)
		{
			var storage = GetIsolatedStorage();
			return storage.FileExists(file);
		}

		public static void DeleteIfExists(string file)
		{
			var storage = GetIsolatedStorage();
			if(storage.FileExists(file)) storage.DeleteFile(file);
		}

		private static IsolatedStorageFile GetIsolatedStorage()
		{
			return IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, null);
		}
	}
}
