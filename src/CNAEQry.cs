/*
 * Builds an optional filter over CNAE and Descricao. Each non-empty property adds a WHERE
 * condition in ModifySQL and binds the matching parameter in CreateParameters. The two methods
 * must test the same conditions, or the SQL will name a parameter that was never added.
 */
using QUAVIREX.Lince;
using System.Data;

namespace QUAVIREX.NFSe.ORMAP
{
	public class CNAEQry : QueryObject
	{
		private string _cnae;
		private string _descricao;
		public CNAEQry() : base(string.Empty) {}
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
		public override void CreateParameters(IDbCommand cmd )
		{
			if (!string.IsNullOrEmpty(cnae))
				QUAVIREX.Lince.DALObject.CreateParameter(cmd, "@CNAE", DbType.String, cnae);
			if (!string.IsNullOrEmpty(descricao))
				QUAVIREX.Lince.DALObject.CreateParameter(cmd, "@Descricao", DbType.String, descricao);
		}
		public override void ModifySQL(SQLUtils handler)
		{
			if (!string.IsNullOrEmpty(cnae))
				handler.handleSQLAppendWhere(prefix + "CNAE = @CNAE");
			if (!string.IsNullOrEmpty(descricao))
				handler.handleSQLAppendWhere(prefix + "Descricao = @Descricao");
		}
		/// <summary>
		/// Only the code is copied, so a query built from an object matches by code alone; any
		/// object that is not a CNAE throws InvalidCastException at the cast.
		/// </summary>
		public override void SetKey(BusinessObject businessObject)
		{
			CNAE cnaeBO = (CNAE)businessObject;
			this.cnae = cnaeBO.cnae.ToString();
		}
		public override void SetKey(string keyString)
		{
			this.cnae = keyString;
		}
	}
}
