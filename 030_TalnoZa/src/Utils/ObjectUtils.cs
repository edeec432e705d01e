using System;
using System.Linq.Expressions;
using System.Reflection;
namespace TalnoZa.Utils
{
    /// <summary>
    /// Reflection helpers for assigning property values and choosing between alternative values.
    /// </summary>
    public class ObjectUtils
    {
        /// <summary>
        /// Atribui o valor especificado a propriedade da expressão, caso os valores sejam diferentes e retorna true
        /// caso sejam iguais nada é feito e retorna false.
        /// </summary>
        /// <typeparam name="T">Tipo do valor que vai ser alterado ou não.</typeparam>
        /// <param name="expr">Expressão do objeto que será alterado ou não. Processa apenas propriedades.</param>
        /// <param name="value">Novo valor.</param>
        /// <returns>Retorna true caso os valores sejam diferentes e false caso sejam iguais</returns>
        public static bool TryChange<T>(Expression<Func<T>> expr, T value)
        {
            if (expr == null)
                throw new ArgumentNullException("expr");

            // Only a member access such as () => obj.Prop is accepted. A method call or constant
            // throws.
            MemberExpression body = expr.Body as MemberExpression;
            if (body == null)
                throw new InvalidOperationException("Só é possível passar Propriedades no parâmetro expr");

            // Compiles and runs the owner part of the expression to get the instance. For a static
            // property this expression is null.
            object parent = Expression.Lambda(body.Expression).Compile().DynamicInvoke();

            // A field access passes the MemberExpression check but is rejected here.
            var check = body.Member as PropertyInfo;
            if (check == (PropertyInfo)null)
                throw new InvalidOperationException("Só é possível passar Propriedades no parâmetro expr");
            
            // The cast throws if the property's type cannot be converted to T.
            T prevValue = (T)check.GetValue(parent,null);
            T newValue = value;

            //Verifica se os valores são diferentes
            bool wasChanged = !(Equals(prevValue, newValue));

            //Atribui o valor sempre, pois caso sejam iguais, isso não interferirá no resultado
            check.SetValue(parent, newValue, null);

            //Se o valor mudou de alguma forma, retorna true.
            return wasChanged;
        }

        
        /// <summary>
        /// Retorna a primeira opção diferente do valor passado, ou o próprio valor caso nenhuma opção seja diferente.
        /// </summary>
        /// <typeparam name="T">Tipo do valor que vai ser alterado ou não.</typeparam>
        /// <param name="value">Valor a ser comparado com as opções.</param>
        /// <param name="choices">Opções em forma de params.</param>
        /// <returns>Retorna o primeiro valor diferente de value ou o próprio valor caso nenhum seja diferente</returns>
        public static T Coalesce<T>(T value, params T[] choices)
        {
            // Comparison uses object.Equals. With value 0 and choices (0, 5, 7), the result is 5.
            // If every choice equals value, value is returned.
            if (choices == (T[])null)
                throw new ArgumentNullException("choices");
            //Retorna o primeiro diferente ou ele mesmo caso nenhum seja diferente
            foreach (T test in choices)
                if (!Equals(test, value))
                    return test;
            // Also reached when choices is empty.
            return value;
        }

        
    }
}
