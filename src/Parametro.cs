/*
 * Holds one empresa's settings: input, output, receipt, NFSe, XSD and print folders, batch timing
 * and sizes, certificate, operating mode, municipal registration, proxy details, timeout, printer
 * and web-service flags. Every setter takes part in change tracking: most pass through the
 * inherited SetIfChanged, while modoOperacao and timeout compare and raise isModified inline. The
 * record is keyed by empresa alone and hands ParametroDAL.Instance to the framework as its
 * data-access object.
 */
using System;
using QUAVIREX.Lince;

namespace QUAVIREX.NFSe.ORMAP
{
	public class Parametro : BusinessObject
	{
		private string _pastaEntrada;
		private string _pastaSaida;
		private string _pastaRecibo;
		private string _pastaNFSe;
		private string _pastaXSD;
		private string _pastaImpressao;
		private int _tempoParaLote;
		/// <summary>
		/// Separate batch counts are kept for the synchronous and asynchronous paths; the class
		/// sets no default, so each int starts at 0 until it is loaded or assigned.
		/// </summary>
		private int _qtdeRPSPorLotesSinc;
		private int _qtdeRPSPorLotesAssinc;
		private int _tamMaximoLoteKB;
		private string _certificado;
		private TipoModoOperacao _modoOperacao;
		private string _empresa;
		private string _iMunicipal;
		/// <summary>
		/// The proxy settings sit beside a separate prx flag, and nothing in this class ties that
		/// flag to whether prxUrl is set.
		/// </summary>
		private string _prxUrl;
		private string _prxUsr;
		private string _prxPsw;
		private string _prxDmn;
		private bool   _prx;
		private Delay  _timeout;
		private string _nomeImpressora;
		/// <summary>
		/// The bool flags here and _prx start false, and _timeout and _modoOperacao start at their
		/// types' defaults, since no field has an initializer.
		/// </summary>
		private bool _impressaoAutomatica;
		private bool _usaWService;
		private bool _sincPrioritario;
		private bool _geraPdfAutomatico;
		public bool geraPdfAutomatico
		{
			get { return _geraPdfAutomatico; }
			set { SetIfChanged(ref _geraPdfAutomatico, value); }
		}
		public bool sincPrioritario
		{
			get { return _sincPrioritario; }
			set { SetIfChanged(ref _sincPrioritario, value); }
		}
		public string pastaEntrada
		{
			get {return _pastaEntrada;}
			set { SetIfChanged(ref _pastaEntrada, value); }
		}
		public string pastaSaida
		{
			get {return _pastaSaida;}
			set { SetIfChanged(ref _pastaSaida, value); }
		}
		public string pastaXSD
		{
			get {return _pastaXSD;}
			set { SetIfChanged(ref _pastaXSD, value); }
		}
		public string pastaImpressao
		{
			get {return _pastaImpressao;}
			set { SetIfChanged(ref _pastaImpressao, value); }
		}
		public string pastaNFSe
		{
			get {return _pastaNFSe;}
			set { SetIfChanged(ref _pastaNFSe, value); }
		}
		public string pastaRecibo
		{
			get {return _pastaRecibo;}
			set { SetIfChanged(ref _pastaRecibo, value); }
		}
		public int tempoParaLote
		{
			get {return _tempoParaLote;}
			set { SetIfChanged(ref _tempoParaLote, value); }
		}
		public int qtdeRPSPorLotesSinc
		{
			get {return _qtdeRPSPorLotesSinc;}
			set { SetIfChanged(ref _qtdeRPSPorLotesSinc, value); }
		}
		public int qtdeRPSPorLotesAssinc
		{
			get { return _qtdeRPSPorLotesAssinc; }
			set { SetIfChanged(ref _qtdeRPSPorLotesAssinc, value); }
		}
		public int tamMaximoLoteKB
		{
			get {return _tamMaximoLoteKB;}
			set { SetIfChanged(ref _tamMaximoLoteKB, value); }
		}
		public string empresa
		{
			get {return _empresa;}
			set { SetIfChanged(ref _empresa, value); }
		}
		public string iMunicipal
		{
			get {return _iMunicipal;}
			set { SetIfChanged(ref _iMunicipal, value); }
		}
		public string certificado
		{
			get {return _certificado;}
			set { SetIfChanged(ref _certificado, value); }
		}
		public TipoModoOperacao modoOperacao
		{
			get { return _modoOperacao; }
			set 
			{
				// Assignment and isModified happen only when the new value differs, so setting the
				// value already held leaves the object unmodified.
				if (_modoOperacao != value)
				{
					_modoOperacao = value;
					isModified = true;
				}
			}
		}
		public string prxUrl
		{
			get { return _prxUrl; }
			set { SetIfChanged(ref _prxUrl, value); }
		}
		public string prxUsr
		{
			get { return _prxUsr; }
			set { SetIfChanged(ref _prxUsr, value); }
		}
		public string prxPsw
		{
			get { return _prxPsw; }
			set { SetIfChanged(ref _prxPsw, value); }
		}
		public string prxDmn
		{
			get { return _prxDmn; }
			set { SetIfChanged(ref _prxDmn, value); }
		}
		public bool    prx
		{
			get { return _prx; }
			set { SetIfChanged(ref _prx, value); }
		}
		public Delay timeout
		{
			get { return _timeout; }
			// Delay is an enum, so != compares values: isModified is set only when the value
			// differs.
			set 
			{
				if (_timeout != value)
				{
					_timeout = value;
					isModified = true;
				}
			}
		}
		
		/// <summary>
		/// The printer name and the automatic-print flag are stored independently; nothing here
		/// requires a name when impressaoAutomatica is true.
		/// </summary>
		public bool impressaoAutomatica
		{
			get { return _impressaoAutomatica; }
			set { SetIfChanged(ref _impressaoAutomatica, value); }
		}
		
		public string nomeImpressora
		{
			get { return _nomeImpressora; }
			set { SetIfChanged(ref _nomeImpressora, value); }
		}
		
		public bool usaWService
		{
			get { return _usaWService; }
			set { SetIfChanged(ref _usaWService, value); }
		}
		
		#region OVERRIDES
		public override DALObject GetDAL()
		{
			return ParametroDAL.Instance;
		}
		/// <summary>
		/// Only empresa forms the key, so two objects with the same empresa share a key, and a null
		/// empresa gives an empty string through String.Format.
		/// </summary>
		public override string GetKeyString()
		{
			return String.Format("{0}", empresa);
		}
		public override void SetKey(string keyString)
		{
			throw new Exception("The method or operation is not implemented.");
		}
		public override string GetObjectDescription()
		{
			throw new Exception("The method or operation is not implemented.");
		}
		#endregion
	}
}
