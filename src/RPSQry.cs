using System;
using QUAVIREX.Lince;
using System.Data;

namespace QUAVIREX.NFSe.ORMAP
{
  /// <summary>
  /// Query object for receipts: each non-empty filter adds one WHERE clause in ModifySQL and one
  /// parameter in CreateParameters, so both methods must test the same conditions or the SQL names
  /// a parameter that is never created.
  /// </summary>
  public class RPSQry : QueryObject
  {
    private string _id;
    private string _numeroRPS;
    private string _serieRPS;
    private string _numeroLote;
    private string _empresa;
    private string _codigoSituacao;
    private string _errosValidacaoXML;
    private string _xmlRPS;
    private DateTime _dataInicial;
    private DateTime _dataFinal;
    /// <summary>
    /// When true, restricts results to receipts whose status is Validado or Enviado; it does not
    /// depend on codigoSituacao and can combine with it.
    /// </summary>
    public bool RPSNaFila = false;
    /// <summary>
    /// Date filters apply only when this is true; otherwise dataInicial and dataFinal are ignored
    /// even if set.
    /// </summary>
    public bool FilterByDate = false;


    public RPSQry() : base(String.Empty) { }

    /// <summary>
    /// Propriedade da classe RPSQry - Obtém ou define um valor para a propriedade id do ExecuteDataType: int.
    /// </summary>
    public string id
    {
      get {return  _id;}
      set {_id = value;} 
    }
    /// <summary>
    /// Propriedade da classe RPSQry - Obtém ou define um valor para a propriedade numeroRPS do ExecuteDataType: varchar.
    /// </summary>
    public string numeroRPS
    {
      get {return  _numeroRPS;}
      set {_numeroRPS = value;} 
    }
    /// <summary>
    /// Propriedade da classe RPSQry - Obtém ou define um valor para a propriedade serieRPS do ExecuteDataType: varchar.
    /// </summary>
    public string serieRPS
    {
      get {return  _serieRPS;}
      set {_serieRPS = value;} 
    }
    /// <summary>
    /// Propriedade da classe RPSQry - Obtém ou define um valor para a propriedade numeroLote do ExecuteDataType: int.
    /// </summary>
    public string numeroLote
    {
      get {return  _numeroLote;}
      set {_numeroLote = value;} 
    }
    /// <summary>
    /// Propriedade da classe RPSQry - Obtém ou define um valor para a propriedade empresa do ExecuteDataType: varchar.
    /// </summary>
    public string empresa
    {
      get {return  _empresa;}
      set {_empresa = value;} 
    }
    /// <summary>
    /// Propriedade da classe RPSQry - Obtém ou define um valor para a propriedade codigoSituacao do ExecuteDataType: int.
    /// </summary>
    public string codigoSituacao
    {
      get {return  _codigoSituacao;}
      set {_codigoSituacao = value;} 
    }
    /// <summary>
    /// Propriedade da classe RPSQry - Obtém ou define um valor para a propriedade errosValidacaoXML do ExecuteDataType: text.
    /// </summary>
    public string errosValidacaoXML
    {
      get {return  _errosValidacaoXML;}
      set {_errosValidacaoXML = value;} 
    }
    /// <summary>
    /// Propriedade da classe RPSQry - Obtém ou define um valor para a propriedade xmlRPS do ExecuteDataType: text.
    /// </summary>
    public string xmlRPS
    {
      get {return  _xmlRPS;}
      set {_xmlRPS = value;} 
    }
    /// <summary>
    /// Propriedade da classe RPSQry - Obtém ou define um valor para a propriedade dataSituacao do ExecuteDataType: datetime.
    /// </summary>
    public DateTime dataInicial
    {
      get {return  _dataInicial;}
      set {_dataInicial = value;} 
    }
    /// <summary>
    /// Propriedade da classe RPSQry - Obtém ou define um valor para a propriedade dataSituacao do ExecuteDataType: datetime.
    /// </summary>
    public DateTime dataFinal
    {
      get {return  _dataFinal;}
      set {_dataFinal = value;} 
    }


    /// <summary>
    /// Cria os parâmetros dos filtros da classe de consulta RPSQry
    /// </summary>
    /// <param name="cmd"></param>
    public override void CreateParameters(IDbCommand cmd)
    {
	  // Numeric filters are kept as strings so that null or empty means "no filter"; the text is
	  // passed with DbType.Int32 and must parse as an integer when the command runs.
	  if (!string.IsNullOrEmpty(id))
			DALObject.CreateParameter(cmd, "@ID", DbType.Int32, id);

      if (!string.IsNullOrEmpty(numeroRPS))
        DALObject.CreateParameter(cmd, "@NumeroRPS", DbType.String, numeroRPS);
      
      if (!string.IsNullOrEmpty(serieRPS))
        DALObject.CreateParameter(cmd, "@SerieRPS", DbType.String, serieRPS);
      
      if (!string.IsNullOrEmpty(numeroLote))
        DALObject.CreateParameter(cmd, "@NumeroLote", DbType.Int32, numeroLote);
      
      if (!string.IsNullOrEmpty(empresa))
        DALObject.CreateParameter(cmd, "@CNPJ", DbType.String, empresa);
      
      if (!string.IsNullOrEmpty(codigoSituacao))
        DALObject.CreateParameter(cmd, "@CodigoSituacao", DbType.Int32, codigoSituacao);
      
      if (!string.IsNullOrEmpty(errosValidacaoXML))
        DALObject.CreateParameter(cmd, "@ErrosValidacaoXML", DbType.String, errosValidacaoXML);
      
      if (!string.IsNullOrEmpty(xmlRPS))
        DALObject.CreateParameter(cmd, "@XMLRPS", DbType.String, xmlRPS);


      if (FilterByDate) 
			{
				// An unset DateTime is DateTime.MinValue, and that bound is skipped. DbType.DateTime
				// keeps 1/300 s, so the final bound ends at .997, which does not round up to the next day.
				if (dataInicial != DateTime.MinValue)
					DALObject.CreateParameter(cmd, "@DataInicial", DbType.DateTime, dataInicial);
				
				if (dataFinal != DateTime.MinValue)
					DALObject.CreateParameter(cmd, "@DataFinal", DbType.DateTime, dataFinal.AddHours(23).AddMinutes(59).AddSeconds(59).AddMilliseconds(997));
			}

	  
	  if (RPSNaFila)
	  {
        // These two parameters serve the OR clause added in ModifySQL when RPSNaFila is set.
        DALObject.CreateParameter(cmd, "@ValidacaoOK", DbType.Int32, TipoCodigoSituacaoRPS.Validado);
        DALObject.CreateParameter(cmd, "@Enviado", DbType.Int32, TipoCodigoSituacaoRPS.Enviado);
	  }
    }


    /// <summary>
    /// Modifica o SQL da classe de consulta RPSQry
    /// </summary>
    /// <param name="handler"></param>
    public override void ModifySQL(SQLUtils handler)
    {

	  if (!string.IsNullOrEmpty(id))
			handler.handleSQLAppendWhere(prefix + "ID = @ID");

      if (!string.IsNullOrEmpty(numeroRPS))
        handler.handleSQLAppendWhere(prefix + "NumeroRPS LIKE @NumeroRPS"); 
      
      if (!string.IsNullOrEmpty(serieRPS))
        handler.handleSQLAppendWhere(prefix + "SerieRPS = @SerieRPS"); 
      
      if (!string.IsNullOrEmpty(numeroLote))
        handler.handleSQLAppendWhere(prefix + "NumeroLote = @NumeroLote");
      
      if (!string.IsNullOrEmpty(empresa))
        handler.handleSQLAppendWhere(prefix + "CNPJ = @CNPJ"); 
      
      if (!string.IsNullOrEmpty(codigoSituacao))
        handler.handleSQLAppendWhere(prefix + "CodigoSituacao = @CodigoSituacao");
      
      if (!string.IsNullOrEmpty(errosValidacaoXML))
        handler.handleSQLAppendWhere(prefix + "ErrosValidacaoXML = @ErrosValidacaoXML");
      
      if (!string.IsNullOrEmpty(xmlRPS))
        handler.handleSQLAppendWhere(prefix + "XMLRPS = @XMLRPS");

      
      if (FilterByDate)
      {
        if (dataInicial != DateTime.MinValue)
          handler.handleSQLAppendWhere(prefix + "DataSituacao >= @DataInicial");
			
		if (dataFinal != DateTime.MinValue)
          handler.handleSQLAppendWhere(prefix + "DataSituacao <= @DataFinal");

		// The ORDER BY is added only inside the date branch, so results without a date filter have
		// no guaranteed order.
		handler.handleSQLAppendOrderBy("order by DataSituacao");
      }

	  if (RPSNaFila)
        handler.handleSQLAppendWhere("(" + prefix + "CodigoSituacao = @ValidacaoOK OR " + prefix + " CodigoSituacao = @Enviado)");
    }

    public override void SetKey(BusinessObject businessObject)
    {
      // The cast throws InvalidCastException if the object is not an RPS.
      RPS rpsBO = (RPS)businessObject;
      numeroRPS = rpsBO.numeroRPS;
      serieRPS = rpsBO.serieRPS;
      empresa = rpsBO.empresa;
      numeroLote = rpsBO.numeroLote.ToString();
    }
    /// <summary>
    /// Expects "numeroRPS|serieRPS|empresa|numeroLote"; fewer than four fields throws
    /// IndexOutOfRangeException.
    /// </summary>
    public override void SetKey(string keyString)
    {
      this.numeroRPS = keyString.Split('|')[0];
      this.serieRPS = keyString.Split('|')[1];
      this.empresa = keyString.Split('|')[2];
      this.numeroLote = keyString.Split('|')[3];
    }
  }
}
