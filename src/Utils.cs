using System;
using System.ComponentModel;
using System.Reflection;

namespace QUAVIREX.NFSe.ORMAP
{
    /// <summary>
    /// Helpers shared by the business objects.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Returns the text of the value's [Description] attribute, or its name when it has none.
        /// </summary>
        public static string ObterDescricao(Enum valor)
        {
            FieldInfo campo = valor.GetType().GetField(valor.ToString());
            DescriptionAttribute descricao = campo == null ? null : campo.GetCustomAttribute<DescriptionAttribute>();
            return descricao == null ? valor.ToString() : descricao.Description;
        }
    }
}
