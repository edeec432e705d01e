/*
 * Declares global-namespace data types for an nfse record: nf totals, prestador, tomador and a
 * list of lista line items, with every value kept as a string so formatting is left to the caller.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Uses public fields rather than properties; XmlSerializer still writes them as elements, and a
/// null field is omitted.
/// </summary>
public class lista
{
    public string codigo_local_prestacao_servico;        
    public string codigo_item_lista_servico;

    public string descritivo;

    public string aliquota_item_lista_servico;
    public string situacao_tributaria;
    public string valor_tributavel;
    public string valor_deducao;
    public string valor_issrf;	
    public string tributa_municipio_prestador;
    public string unidade_codigo;
    public string unidade_quantidade ;
    public string unidade_valor_unitario;
}

public class nf
{
    public string valor_total { get; set; }
    public string valor_desconto { get; set; }
    public string valor_ir { get; set; }
    public string valor_inss { get; set; }
    public string valor_contribuicao_social { get; set; }
    public string valor_rps { get; set; }
    public string valor_pis { get; set; }
    public string valor_cofins { get; set; }
	public string observacao { get; set; }
}

/// <summary>
/// LoteNfse collects these into its ListaNfse list.
/// </summary>
public class nfse
{
    public nf nf { get; set; }
    public prestador prestador { get; set; }
    public tomador tomador { get; set; }

    /// <summary>
    /// Starts as an empty list, so adding items needs no null check unless the list is replaced.
    /// </summary>
    public List<lista> itens = new List<lista>();
}


public class prestador
{
	public string cpfcnpj {get;set;}
    public string cidade { get; set; }
}

/// <summary>
/// Each telephone is split into a ddd_ prefix string and a fone_ number string.
/// </summary>
public class tomador
{
    public string tipo { get; set; }
    public string cpfcnpj { get; set; }

 	public string ie {get;set;}
    public string nome_razao_social { get; set; }
    public string sobrenome_nome_fantasia { get; set; }
    public string logradouro { get; set; }
    public string email { get; set; }
    public string complemento { get; set; }
    public string ponto_referencia { get; set; }
    public string bairro { get; set; }
    public string cidade { get; set; }

    public string cep { get; set; }
    public string ddd_fone_comercial { get; set; }
    public string fone_comercial { get; set; }

    public string ddd_fone_residencial { get; set; }
    public string fone_residencial { get; set; }

    public string ddd_fax { get; set; }
    public string fone_fax { get; set; }
}
