/*
 * Filters log rows by ID, CNPJ, message and a date window. Each set property adds a WHERE
 * condition through ModifySQL and binds its value through CreateParameters. The date bounds take
 * part only when FilterByDate is true and the bound is not the default DateTime. Both methods must
 * keep the same tests, or a placeholder will lack its parameter. The prefix added to each column
 * comes from the QueryObject base.
 */
using QUAVIREX.Lince;
using System.Data;
using System;

namespace QUAVIREX.NFSe.ORMAP
{
	public class LogQry : QueryObject
	{
		private string _id;
		private string _empresa;
		private string _mensagem;
		private DateTime _dataHoraInicial;
		private DateTime _dataHoraFinal;
		/// <summary>
		/// Public field, false by default, so both date bounds are ignored until a caller turns it
		/// on, even if they are set.
		/// </summary>
		public bool FilterByDate = false;
		public LogQry() : base(string.Empty) {}
		public string id
		{
			get {return _id;}
			set {_id = value;}
		}
		public string empresa
		{
			get {return _empresa;}
			set {_empresa = value;}
		}
		public string mensagem
		{
			get {return _mensagem;}
			set {_mensagem = value;}
		}
		public DateTime dataHoraInicial
		{
			get {return _dataHoraInicial;}
			set {_dataHoraInicial = value;}
		}
		public DateTime dataHoraFinal
		{
			get {return _dataHoraFinal;}
			set {_dataHoraFinal = value;}
		}
		public override void CreateParameters(IDbCommand cmd )
		{
			if (!string.IsNullOrEmpty(id))
				QUAVIREX.Lince.DALObject.CreateParameter(cmd, "@ID", DbType.Int32, id);
			if (!string.IsNullOrEmpty(empresa))
				QUAVIREX.Lince.DALObject.CreateParameter(cmd, "@CNPJ", DbType.String, empresa);			
			if (!string.IsNullOrEmpty(mensagem))
				QUAVIREX.Lince.DALObject.CreateParameter(cmd, "@Mensagem", DbType.String, mensagem);
			if (FilterByDate)
			{
				// A default DateTime (year 1) means the bound was not set, so no parameter is
				// added. DbType.DateTime keeps 1/300 s, so the final bound ends at .997, not the next day.
				if (dataHoraInicial != DateTime.MinValue)
					QUAVIREX.Lince.DALObject.CreateParameter(cmd, "@DataHoraInicial", DbType.DateTime, dataHoraInicial);
				// A final bound at 00:00 becomes 23:59:59.997 of that same day, while a bound that
				// already carries a time of day is pushed later by the same amount.
				if (dataHoraFinal != DateTime.MinValue)
					QUAVIREX.Lince.DALObject.CreateParameter(cmd, "@DataHoraFinal", DbType.DateTime, dataHoraFinal.AddHours(23).AddMinutes(59).AddSeconds(59).AddMilliseconds(997));
			}
		}
		public override void ModifySQL(SQLUtils handler)
		{
			if (!string.IsNullOrEmpty(id))
				handler.handleSQLAppendWhere(prefix + "ID LIKE @ID");
			if (!string.IsNullOrEmpty(empresa))
				handler.handleSQLAppendWhere(prefix + "CNPJ = @CNPJ");
			if (!string.IsNullOrEmpty(mensagem))
				handler.handleSQLAppendWhere(prefix + "Mensagem = @Mensagem");
			if (FilterByDate)
			{
				if (dataHoraInicial != DateTime.MinValue)
					handler.handleSQLAppendWhere(prefix + "DataHora >= @DataHoraInicial");
				if (dataHoraFinal != DateTime.MinValue)
					handler.handleSQLAppendWhere(prefix + "DataHora <= @DataHoraFinal");
			}
		}
		public override void SetKey(BusinessObject businessObject)
		{
			Log log = (Log)businessObject;
			this.id = log.id.ToString();
			this.empresa = log.empresa;
		}
		/// <summary>
		/// Expects "id|empresa": "7|123" sets id to "7" and empresa to "123", and any text after a
		/// second '|' is ignored.
		/// </summary>
		public override void SetKey(string keyString)
		{
			this.id = keyString.Split('|')[0];
			this.empresa = keyString.Split('|')[1];
		}
	}
}
