using System.ComponentModel;

namespace QUAVIREX.NFSe.ORMAP
{  	/// <summary>
	/// Tipo representando o modo de comunicação
	/// </summary>   
    public enum TipoModoComunicacao
    {
        /// <summary>
        /// The numbers are likely stored or exchanged as is, so renumbering a member would change
        /// the meaning of existing values.
        /// </summary>
        [Description("Assincrono")]
        Assinc = 0,
        [Description("Sincrono")]
        Sinc = 1,
    }

	/// <summary>
	/// Tipo representando o modo de operação
	/// </summary>   
    public enum TipoModoOperacao
    {
        [Description("Produção")]
        Producao = 0,
        [Description("Homologação")]
        Homologacao = 1,
    }

	/// <summary>
	/// Tipo representando o código de situação de um RPS/Lote
	/// </summary>   
    public enum TipoCodigoSituacaoRPS
    {
		/// <summary>
		/// Negative values are failure outcomes, 0 is a passed validation, 1 to 12 are local
		/// signing and file errors, and 1000 and above are city hall states.
		/// </summary>
		[Description("Abortado")]
        Abortado = -3,
		[Description("Rejeitado")]
		Rejeitado = -1,
		[Description("Validação OK")]
		Validado = 0,
		//Erros de assinatura digital
		[Description("Problema ao acessar certificado")]
        ProblemaAcessoCertificado = 1,
		[Description("Problemas no certificado")]
        ProblemaCertificado = 2,
		[Description("XML mal formado")]
        XMLMalFormado = 3,
		[Description("TAG de assinatura inexistente")]
        TagAssinaturaInexistente = 4,
		[Description("TAG de assinatura não é única")]
        TagAssinaturaNaoUnica = 5,
		[Description("Erro ao assinar o documento (tipo 6)")]
        ErroAssinatura6 = 6,
		[Description("Erro ao assinar o documento (tipo 7)")]
        ErroAssinatura7 = 7,
		[Description("XML não está de acordo com especificação")]
        XMLForaDaEspecificacao = 8,
		[Description("Exceção durante assinatura")]
        ExcecaoAssinatura = 9,
		[Description("Arquivo de validação não encontrado")]
		ArquivoValidacaoNaoEncontrado = 10,
		[Description("Arquivo RPS não encontrado")]
		ArquivoRPSNaoEncontrado = 11,
		[Description("O nome do arquivo RPS não confere com a identificação da RPS")]
		NomeArquivoNaoConfere = 12,
        //Códigos informados pela Prefeitura
		[Description("Enviado")]
        Enviado = 1000,
		[Description("Finalizado")]
        Finalizado = 1001,
		[Description("Importado")]
        Importado = 1002,
    }

	/// <summary>
	/// Tipo representando o código de situação de um lote
	/// </summary>   
    public enum TipoCodigoSituacaoLote
    {
        /// <summary>
        /// These values do not match TipoCodigoSituacaoRPS, where Finalizado is 1001, so converting
        /// between the two enums needs an explicit mapping.
        /// </summary>
        [Description("Abortado")]
        Abortado = -3,
        /// <summary>
        /// Invalido (-2) has no counterpart in the RPS enum.
        /// </summary>
        [Description("Inválido")]
        Invalido = -2,
        [Description("Rejeitado")]
        Rejeitado = -1,
        [Description("Não enviado")]
        NaoEnviado = 0,
        [Description("Pendente")]
        Pendente = 1,
        [Description("Finalizado")]
        Finalizado = 2,
		[Description("Importado")]
		Importado = 3,
    }

	/// <summary>
	/// Tipo representando o código de situação de uma NFSe
	/// </summary>   
	public enum TipoCodigoSituacaoNFSe
	{
		/// <summary>
		/// Negative values mark an invoice that is no longer in force.
		/// </summary>
		[Description("Substituida")]
		Substituida = -2,
		[Description("Cancelada")]
		Cancelada = -1,
		[Description("Recebida")]
		Recebida = 0,
		[Description("Impressa")]
		Impressa = 1,
		[Description("Importada")]
		Importada = 2,
		[Description("Aguardando Reimpressão")]
		Reimpressao = 3
	}

	/// <summary>
	/// Tipo representando os tipos de timeouts disponiveis no serviço da prefeitura
	/// </summary>   
	public enum Delay
	{
		//120 Segundos/2 minutos
		[Description("Timeout Lento")]
		Lento = 120000,
		//80 Segundos/1 minuto 20 segundos
		[Description("Timeout Rápido")]
		Rapido = 80000
	}

	/// <summary>
	/// Tipo representando a natureza de uma operação
	/// </summary>   
	public enum TipoNaturezaOperacao
    {
		[Description("Tributação no município")]
		TributacaoNoMunicipio = 1,
		[Description("Tributação fora do município")]
		TributacaoForaMunicipio = 2,
		[Description("Isenção")]
		Isencao = 3,
		[Description("Imune")]
		Imune = 4,
		[Description("Exigibilidade suspensa por decisão judicial")]
		ExigibilidadeSuspensaPorDecisaoJudicial = 5,
		[Description("Exigibilidade suspensa por procedimento administrativo")]
		ExigibilidadeSuspensaPorProcedimentoAdministrativo = 6
	}

	/// <summary>
	/// The numbers follow the zero-padded codes in the comments, e.g. "005" is 5.
	/// </summary>
	public enum TipoRegimeEspecialTributacao
    {
		//000 - Nenhum
		[Description("Nenhum")]
		Nenhum = 0,
		//001 - Microempresa municipal
		[Description("Microempresa municipal")]
		MicroempresaMunicipal = 1,
		//002 - Estimativa
		[Description("Estimativa")]
		Estimativa = 2,
		//003 - Sociedade de profissionais
		[Description("Sociedade de profissionais")]
		SociedadeProfissionais = 3,
		//004 - Cooperativa
		[Description("Cooperativa")]
		Cooperativa = 4,
		//005 - MEI - Simples Nacional
		[Description("MEI - Simples Nacional")]
		MEISimplesNacional = 5,
		//006 - ME EPP - Simples Nacional
		[Description("ME EPP - Simples Nacional")]
		MEEPPSimplesNacional = 6,
	}

	/// <summary>
	/// These values start at 1; the 0 default of an uninitialized field has no named member here.
	/// </summary>
	public enum TipoConsultaSituacaoLote
    {
		//01 - Lote não recebido
		[Description("Não Recebido")]
		NaoRecebido = 1,
		//02 - Lote não processado
		[Description("Não Processado")]
		NaoProcessado = 2,
		//03 - Lote processado com erro
		[Description("Processado com Erro")]
		ProcessadoErro = 3,
		//04 - Lote processado com sucesso
		[Description("Processado com Sucesso")]
		ProcessadoSucesso = 4,
		//05 - Processar aborto de envio do lote
		[Description("Processar aborto de envio - Externo")]
		ProcessarAbortoExterno = 5
	}

	/// <summary>
	/// Code "0001" is stored as 1; the four-digit form comes only from padding.
	/// </summary>
	public enum TipoCodigoCancelamentoNFSe
    {
		//0001 - Erro na emissão
		[Description("Erro na emissão")]
		ErroEmissao = 1,
		//0002 - Serviço não concluido
		[Description("Serviço não concluído")]
		ServicoNaoConcluido = 2
	}
}
