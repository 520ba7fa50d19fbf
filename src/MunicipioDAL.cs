/*
 * Maps rows of the Municipio table to Municipio objects. GetInstances calls CreateObject once for
 * each row the filtered select returns.
 */
using System;
using System.Data;
using QUAVIREX.Lince;

namespace QUAVIREX.NFSe.ORMAP
{
    /// <summary>
    /// Reads Municipio rows into Municipio objects.
    /// </summary>
    public class MunicipioDAL : DALObject
    {
        public static readonly MunicipioDAL Instance = new MunicipioDAL();

        protected override string GetSelectSQL()
        {
            return "select Codigo, Municipio from Municipio";
        }

        protected override BusinessObject CreateObject(IDataRecord row)
        {
            Municipio municipio = new Municipio();
            // The municipality code is read as an int, so it cannot be NULL.
            municipio.codigoMunicipio = Convert.ToInt32(row["Codigo"]);
            // The name column is called Municipio, not Nome.
            municipio.nomeMunicipio = row["Municipio"] as string;
            return municipio;
        }
    }
}
