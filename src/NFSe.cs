/*
 * Represents one NFSe record as a business object identified by numeroNFSe and empresa, with
 * persistence handed to NFSeDAL.Instance. Most setters pass through the inherited SetIfChanged.
 * The rps property loads the linked RPS on first read by querying RPSDAL with an RPSQry filtered
 * on idRPS, then keeps it. rpsNumSerie builds its label from that cached RPS.
 */
using System;
using QUAVIREX.Lince;

namespace QUAVIREX.NFSe.ORMAP
{
  public class NFSe : BusinessObject
  {

    private string _numeroNFSe;
    private string _empresa;
    private int _idRPS;
    private string _xmlNFSe;
    private TipoCodigoSituacaoNFSe _codigoSituacao;
    private string _substituidaPor;
    private DateTime _dataSituacao;
	private string _xmlCancelamento;
	private string _xmlCancelamentoRetorno;
	private string _erroCancelamento;

    #region Atributos públicos
    public string numeroNFSe
    {
      get { return _numeroNFSe; }
      set { SetIfChanged(ref _numeroNFSe, value); }
    }
    
	public string empresa
    {
      get { return _empresa; }
      set { SetIfChanged(ref _empresa, value); }
    }
    
	public int idRPS
    {
      get { return _idRPS; }
      set { SetIfChanged(ref _idRPS, value); }
    }
    
	public string xmlNFSe
    {
      get { return _xmlNFSe; }
      set { SetIfChanged(ref _xmlNFSe, value); }
    }
    
	public TipoCodigoSituacaoNFSe codigoSituacao
    {
      get { return _codigoSituacao; }
      set { 
		  // Sets isModified itself rather than calling SetIfChanged, and only when the new status
		  // differs, so assigning the current value leaves the flag as it was.
		  if (_codigoSituacao != value) 
		  {
		      _codigoSituacao = value; 
              isModified = true; 
		  }
	  }
    }
	
	public string descricaoSituacao
	{
      // Has no backing field, so the text is recomputed from codigoSituacao on every read.
      get { return Utils.ObterDescricao(codigoSituacao); } 
	}

	public string substituidaPor
    {
      get { return _substituidaPor; }
      set { SetIfChanged(ref _substituidaPor, value); }
    }
    
	public DateTime dataSituacao
    {
      get { return _dataSituacao; }
      set { SetIfChanged(ref _dataSituacao, value); }
    }
    
	public string xmlCancelamento
    {
      get { return _xmlCancelamento; }
      set { SetIfChanged(ref _xmlCancelamento, value); }
    }
    
	public string xmlCancelamentoRetorno
    {
      get { return _xmlCancelamentoRetorno; }
      set { SetIfChanged(ref _xmlCancelamentoRetorno, value); }
    }
    
	public string erroCancelamento
    {
      get { return _erroCancelamento; }
      set { SetIfChanged(ref _erroCancelamento, value); }
    }
	#endregion


	#region Atributos calculados
    private RPS _rps;

	public RPS rps
	{
      get 
	  {
        // Loads once and caches the result, so changing idRPS afterwards does not reload it. If
        // the query returns no rows, items[0] throws ArgumentOutOfRangeException.
        if (_rps == null)
        {
          RPSQry qry = new RPSQry();
          qry.id = this.idRPS.ToString();

          System.Collections.ArrayList items = RPSDAL.Instance.GetInstances(qry, clientEnvironment);
          _rps = (RPS)items[0];
        }
        return _rps;
      }
	}
    private string _rpsNumSerie;
    public string rpsNumSerie
    {
      get
      {
        if (_rpsNumSerie == null)
        {
          RPS rps = this.rps;
          // Also cached after the first read; numeroRPS "123" and serieRPS "A" give "123-A".
          _rpsNumSerie = rps.numeroRPS + "-" + rps.serieRPS;
        }
        return _rpsNumSerie;
      }
    }
	#endregion

	public override DALObject GetDAL()
	{
		return NFSeDAL.Instance;
	}
	public override string GetKeyString()
	{
		  // Uses the same order that NFSeQry.SetKey(string) splits back: numeroNFSe "45" and
		  // empresa "ABC" give "45|ABC".
		  return string.Format("{0}|{1}",
			this.numeroNFSe, 
			this.empresa);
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
