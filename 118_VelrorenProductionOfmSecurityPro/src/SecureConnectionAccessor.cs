using System;
using System.Collections.Generic;
using System.Security;

namespace Velroren.Production.Ofm.SecurityProviderInterfaces
{
   /// <summary>
   /// Interface to work get and set secure connection additions
   /// </summary>
   public interface ISecureConnectionAccessor
   {
      /// <summary>
      /// The List of Connection Details that a Known. 
      /// </summary>
      IList<IConnectionDetail> ConnectionDetails { get; set; }

      /// <summary>
      /// Event that is thrown when any change takes place
      /// </summary>
      event EventHandler ConnectionDetailChanged;
   }

   /// <summary>
   /// Interface for the Connection Detail for the secure connection
   /// </summary>
   public interface IConnectionDetail
   {
      /// <summary>
      /// Gets or Sets Connection Name.
      /// </summary>
      string ConnectionName
      {
         // The name of the connection is held as plain text.
         get;
         set;
      }

      /// <summary>
      /// Gets or Sets Connection Type.
      /// </summary>
      string ConnectionType
      {
         get;
         set;
      }

      /// <summary>
      ///  Gets or Sets Server Name.
      /// </summary>
      string ServerName
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or Sets User Name.
      /// </summary>
      string UserName
      {
         // Together with Password, this supplies the credential part of a connection. The
         // interface places no rule on empty values.
         get;
         set;
      }


      /// <summary>
      /// Gets or Sets Password.
      /// </summary>
      ISerializableSecureString Password
      {
         // Password is kept behind ISerializableSecureString, so callers decide when to turn it
         // into a SecureString or a plain string.
         get;
         set;
      }
   }

   /// <summary>
   /// Interface to access the Serializable Secure Connection
   /// </summary>
   public interface ISerializableSecurityConnection
   {
      /// <summary>
      /// Method to convert the Serializable Secure Connection to Connection Detail
      /// </summary>
      IList<IConnectionDetail> ToConnectionDetail();
   }

   /// <summary>
   /// Interface to access the SecureString and Unsecure string
   /// </summary>
   public interface ISerializableSecureString
   {
      /// <summary>
      /// Convert the given string to secure string
      /// </summary>
      SecureString ToSecureString();
      /// <summary>
      /// Convert the secure string to unsecure string
      /// </summary>
      string ToUnSecureString();
   }
}
