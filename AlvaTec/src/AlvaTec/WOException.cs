using System;

namespace AlvaTec
{
     /// <summary>
     /// Classe contenant l'exception de Matrice
     /// </summary>
     [SerializableAttribute]
     public class InvalidMatrixException : InvalidOperationException
     {
         public InvalidMatrixException()
             :  base()
         { }
         
     }

     /// <summary>
     /// Classe contenant l'exception d'itération
     /// </summary>
     [SerializableAttribute]
     public class InvalidIterationException : InvalidOperationException
     {
         public InvalidIterationException()
             : base()
         { }
     }
}
