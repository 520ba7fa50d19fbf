using System;
using QUAVIREX.Lince;
using System.Data;

namespace QUAVIREX.NFSe.ORMAP
{
  /// <summary>
  /// Query object for invoices. Its columns use the alias "n" for the invoice table and "r" for the
  /// receipt table, so the base SQL must supply both aliases, including a join to the receipts.
  /// </summary>
  public class NFSeQry : QueryObject
  {
    private string _numeroNFSe;
    private string _idRPS;
    private string _empresa;
    private string _xmlNFSe;
    private string _codigoSituacao;
    private string _substituidaPor;
    private DateTime _dataInicial;
    private DateTime _dataFinal;
    private string _numeroRPS;
    private string _xmlCancelamento;
    private string _xmlCancelamentoRetorno;
    private string _erroCancelamento;
    public bool FilterByDate = false;
    /// <summary>
    /// When true, keeps only invoices whose SubstituidaPor is an empty string. Rows where it is
    /// NULL do not match '' in SQL.
    /// </summary>
    public bool substituidaPor_Vazio = false;


    public NFSeQry() : base(String.Empty) { }

    /// <summary>
    /// Propriedade da classe NFSeQry - Obtém ou define um valor para a propriedade numeroNFSe do ExecuteDataType: int.
    /// </summary>
    public string numeroNFSe
    {
      get {return  _numeroNFSe;}
      set {_numeroNFSe = value;} 
    }
    /// <summary>
    /// Propriedade da classe NFSeQry - Obtém ou define um valor para a propriedade idRPS do ExecuteDataType: int.
    /// </summary>
    public string idRPS
    {
      get {return  _idRPS;}
      set {_idRPS = value;} 
    }
    /// <summary>
    /// Propriedade da classe NFSeQry - Obtém ou define um valor para a propriedade empresa do ExecuteDataType: varchar.
    /// </summary>
    public string empresa
    {
      get {return  _empresa;}
      set {_empresa = value;} 
    }
    /// <summary>
    /// Propriedade da classe NFSeQry - Obtém ou define um valor para a propriedade xmlNFSe do ExecuteDataType: text.
    /// </summary>
    public string xmlNFSe
    {
      get {return  _xmlNFSe;}
      set {_xmlNFSe = value;} 
    }
    /// <summary>
    /// Propriedade da classe NFSeQry - Obtém ou define um valor para a propriedade codigoSituacao do ExecuteDataType: int.
    /// </summary>
    public string codigoSituacao
    {
      get {return  _codigoSituacao;}
      set {_codigoSituacao = value;} 
    }
    /// <summary>
    /// Propriedade da classe NFSeQry - Obtém ou define um valor para a propriedade substituidaPor do ExecuteDataType: varchar.
    /// </summary>
    public string substituidaPor
    {
      get {return  _substituidaPor;}
      set {_substituidaPor = value;} 
    }
    /// <summary>
    /// Propriedade da classe NFSeQry - Obtém ou define um valor para a propriedade dataSituacao do ExecuteDataType: datetime.
    /// </summary>
    public DateTime dataInicial
    {
      get {return  _dataInicial;}
      set {_dataInicial = value;} 
    }
    /// <summary>
    /// Propriedade da classe NFSeQry - Obtém ou define um valor para a propriedade dataSituacao do ExecuteDataType: datetime.
    /// </summary>
    public DateTime dataFinal
    {
      get {return  _dataFinal;}
      set {_dataFinal = value;} 
    }
    /// <summary>
    /// Propriedade da classe NFSeQry - Obtém ou define um valor para a propriedade numeroRPS do ExecuteDataType: varchar.
    /// </summary>
    public string numeroRPS
    {
      get { return _numeroRPS; }
      set { _numeroRPS = value; }
    }
	/// <summary>
    /// Propriedade da classe NFSeQry - Obtém ou define um valor para a propriedade xmlCancelamento do ExecuteDataType: text.
    /// </summary>
    public string xmlCancelamento
    {
      get {return  _xmlCancelamento;}
      set {_xmlCancelamento = value;} 
    }
    /// <summary>
    /// Propriedade da classe NFSeQry - Obtém ou define um valor para a propriedade xmlCancelamentoRetorno do ExecuteDataType: text.
    /// </summary>
    public string xmlCancelamentoRetorno
    {
      get {return  _xmlCancelamentoRetorno;}
      set {_xmlCancelamentoRetorno = value;} 
    }
    /// <summary>
    /// Propriedade da classe NFSeQry - Obtém ou define um valor para a propriedade erroCancelamento do ExecuteDataType: varchar.
    /// </summary>
    public string erroCancelamento
    {
      get {return  _erroCancelamento;}
      set {_erroCancelamento = value;} 
    }


    /// <summary>
    /// Cria os parâmetros dos filtros da classe de consulta NFSeQry
    /// </summary>
    /// <param name="cmd"></param>
    public override void CreateParameters(IDbCommand cmd)
    {
      if (!string.IsNullOrEmpty(numeroNFSe))
        DALObject.CreateParameter(cmd, "@NumeroNFSe", DbType.String, numeroNFSe);
      
      // idRPS is sent as Int32 and must hold an integer string.
      if (!string.IsNullOrEmpty(idRPS))
        DALObject.CreateParameter(cmd, "@IDRPS", DbType.Int32, idRPS);
      
      if (!string.IsNullOrEmpty(empresa))
        DALObject.CreateParameter(cmd, "@CNPJ", DbType.String, empresa);
      
      if (!string.IsNullOrEmpty(xmlNFSe))
        DALObject.CreateParameter(cmd, "@XMLNFSe", DbType.String, xmlNFSe);
      
      if (!string.IsNullOrEmpty(codigoSituacao))
        DALObject.CreateParameter(cmd, "@CodigoSituacao", DbType.Int32, codigoSituacao);
      
      if (!string.IsNullOrEmpty(substituidaPor))
        DALObject.CreateParameter(cmd, "@SubstituidaPor", DbType.String, substituidaPor);

      if (FilterByDate)
      {
		// Skips an unset DateTime.MinValue bound. DbType.DateTime keeps 1/300 s, so the final
		// bound ends at .997, which does not round up to the next day.
		if (dataInicial != DateTime.MinValue)
          DALObject.CreateParameter(cmd, "@DataInicial", DbType.DateTime, dataInicial);
        
		if (dataFinal != DateTime.MinValue)
          DALObject.CreateParameter(cmd, "@DataFinal", DbType.DateTime, dataFinal.AddHours(23).AddMinutes(59).AddSeconds(59).AddMilliseconds(997));
      }


      
	  if (!string.IsNullOrEmpty(numeroRPS))
        DALObject.CreateParameter(cmd, "@NumeroRPS", DbType.String, numeroRPS);
      
      if (!string.IsNullOrEmpty(xmlCancelamento))
        DALObject.CreateParameter(cmd, "@XMLCancelamento", DbType.String, xmlCancelamento);
      
      if (!string.IsNullOrEmpty(xmlCancelamentoRetorno))
        DALObject.CreateParameter(cmd, "@XMLCancelamentoRetorno", DbType.String, xmlCancelamentoRetorno);
      
      if (!string.IsNullOrEmpty(erroCancelamento))
        DALObject.CreateParameter(cmd, "@ErroCancelamento", DbType.String, erroCancelamento);
    }


    /// <summary>
    /// Modifica o SQL da classe de consulta NFSeQry
    /// </summary>
    /// <param name="handler"></param>
    public override void ModifySQL(SQLUtils handler)
    {
      if (!string.IsNullOrEmpty(numeroNFSe))
        handler.handleSQLAppendWhere(prefix + "n.NumeroNFSe LIKE @NumeroNFSe"); 
      
      if (!string.IsNullOrEmpty(idRPS))
        handler.handleSQLAppendWhere(prefix + "n.IDRPS = @IDRPS"); 
      
      if (!string.IsNullOrEmpty(empresa))
        handler.handleSQLAppendWhere(prefix + "n.CNPJ = @CNPJ"); 
      
      if (!string.IsNullOrEmpty(xmlNFSe))
        handler.handleSQLAppendWhere(prefix + "n.XMLNFSe = @XMLNFSe"); 
      
      if (!string.IsNullOrEmpty(codigoSituacao))
        handler.handleSQLAppendWhere(prefix + "n.CodigoSituacao = @CodigoSituacao"); 
      
      if (!string.IsNullOrEmpty(substituidaPor))
        handler.handleSQLAppendWhere(prefix + "n.SubstituidaPor = @SubstituidaPor");

      // Can be combined with the substituidaPor filter, but then both conditions must hold, which
      // matches only when that value is also empty.
      if (substituidaPor_Vazio)
        handler.handleSQLAppendWhere(prefix + "n.SubstituidaPor = ''");

      if (FilterByDate)
      {
        if (dataInicial != DateTime.MinValue)
          handler.handleSQLAppendWhere(prefix + "n.DataSituacao >= @DataInicial");
			
		if (dataFinal != DateTime.MinValue)
          handler.handleSQLAppendWhere(prefix + "n.DataSituacao <= @DataFinal");

		// Ordering is applied only when FilterByDate is set.
		handler.handleSQLAppendOrderBy("order by n.DataSituacao");
      }
      
      
	  if (!string.IsNullOrEmpty(numeroRPS))
        handler.handleSQLAppendWhere(prefix + "r.NumeroRPS = @NumeroRPS");

	  if (!string.IsNullOrEmpty(xmlCancelamento))
        handler.handleSQLAppendWhere(prefix + "n.XMLCancelamento = @XMLCancelamento");
      
      if (!string.IsNullOrEmpty(xmlCancelamentoRetorno))
        handler.handleSQLAppendWhere(prefix + "n.XMLCancelamentoRetorno = @XMLCancelamentoRetorno");
      
      if (!string.IsNullOrEmpty(erroCancelamento))
        handler.handleSQLAppendWhere(prefix + "n.ErroCancelamento = @ErroCancelamento");
    }

    public override void SetKey(BusinessObject businessObject)
    {
      NFSe nfseBO = (NFSe)businessObject;
      // ToString on a string value throws if numeroNFSe is null.
      numeroNFSe = nfseBO.numeroNFSe.ToString();
      empresa = nfseBO.empresa;
    }
    /// <summary>
    /// Expects "numeroNFSe|empresa", matching NFSe.GetKeyString; a string with no '|' throws
    /// IndexOutOfRangeException.
    /// </summary>
    public override void SetKey(string keyString)
    {
      this.numeroNFSe = keyString.Split('|')[0];
      this.empresa = keyString.Split('|')[1];
    }
  }
}
