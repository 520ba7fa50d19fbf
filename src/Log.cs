/*
 * Represents a single log entry as a business object identified by its id and empresa. Every
 * setter passes through the inherited SetIfChanged, and GetDAL hands persistence to
 * LogDAL.Instance.
 */
using System;
using QUAVIREX.Lince;

namespace QUAVIREX.NFSe.ORMAP
{
  public class Log : BusinessObject
  {

    private int _id;
    private string _empresa;
    private string _mensagem;
    private DateTime _dataHora;

    #region Atributos públicos
    public int id
    {
      get { return _id; }
      set { SetIfChanged(ref _id, value); }
    }
    
	public string empresa
    {
      get { return _empresa; }
      set { SetIfChanged(ref _empresa, value); }
    }
    
	public string mensagem
    {
      get { return _mensagem; }
      set { SetIfChanged(ref _mensagem, value); }
    }
    
	public DateTime dataHora
    {
      get { return _dataHora; }
      set { SetIfChanged(ref _dataHora, value); }
    }
	#endregion

	public override DALObject GetDAL()
	{
		return LogDAL.Instance;
	}
	/// <summary>
	/// Joins id and empresa with a pipe, so id 7 and empresa "ABC" give "7|ABC".
	/// </summary>
	public override string GetKeyString()
	{
		  return string.Format("{0}|{1}",
			this.id, 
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
