/*
 * Pairs a CNAE code with its description as a business object, names CNAEDAL.Instance as its
 * data-access object and uses the code alone as its key string.
 */
using QUAVIREX.Lince;
using System;

namespace QUAVIREX.NFSe.ORMAP
{
	public class CNAE : BusinessObject
	{
		private string _cnae;
		private string _descricao;
		public string cnae
		{
			get {return _cnae;}
			set {_cnae = value;}
		}
		public string descricao
		{
			get {return _descricao;}
			set {_descricao = value;}
		}
		public override DALObject GetDAL()
		{
			return CNAEDAL.Instance;
		}
		/// <summary>
		/// String.Format turns a null cnae into an empty key string.
		/// </summary>
		public override string GetKeyString()
		{
			return String.Format("{0}", cnae);
		}
		public override void SetKey(string keyString)
		{
			throw new Exception("The method or operation is not implemented.");
		}
		public override string GetObjectDescription()
		{
			throw new Exception("The method or operation is not implemented.");
		}
	}
}
