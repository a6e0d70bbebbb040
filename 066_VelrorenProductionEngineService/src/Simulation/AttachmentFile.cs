/*
 * Holds one named file as an Avro record made of a filename string and raw content bytes. Avro's
 * specific reader and writer reach both fields only through Get and Put, by position: filename is
 * 0 and content is 1, in the order _SCHEMA lists them.
 */
using System;
using Avro;
using Avro.Specific;

namespace Velroren.Production.EngineService.Simulation
{
	public class AttachmentFile : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""AttachmentFile"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""filename"",""type"":""string""},{""name"":""content"",""type"":""bytes""}]}");
		private string _filename;
		private byte[] _content;
		public virtual Schema Schema
		{
			get
			{
				return AttachmentFile._SCHEMA;
			}
		}
		public string filename
		{
			get
			{
				return this._filename;
			}
			set
			{
				this._filename = value;
			}
		}
		public byte[] content
		{
			get
			{
				return this._content;
			}
			set
			{
				this._content = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.filename;
			case 1: return this.content;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// The byte array is stored by reference and not copied, so later changes to the caller's
		/// array show through content. Position 0 accepts null, because a cast to string does not
		/// reject it.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			case 0: this.filename = (System.String)fieldValue; break;
			case 1: this.content = (System.Byte[])fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
