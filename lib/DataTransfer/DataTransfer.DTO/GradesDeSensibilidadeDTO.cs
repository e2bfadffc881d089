using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Categoria de ração, pela qual a grade de sensibilidade decide a limpeza de linha.
    /// </summary>
    public class CategoriaDeRacao
    {
        public int Id { get; set; }
        public string Nome { get; set; }
    }

    /// <summary>
    /// Uma versão da grade de sensibilidade: se produzir uma categoria logo depois de outra exige limpeza de linha.
    /// </summary>
    public class GradeDeSensibilidadeDTO
    {
        public int Id { get; set; }
        public int NumeroDaVersao { get; set; }
        public DateTime DataEHoraDeCriacao { get; set; }
        public string NomeDoUsuarioCriador { get; set; }
        public bool IsAtiva { get; set; }
        public List<SensibilidadeDTO> Sensibilidades { get; set; } = new List<SensibilidadeDTO>();

        public class SensibilidadeDTO
        {
            public CategoriaDeRacao CategoriaAnterior { get; set; }
            public CategoriaDeRacao CategoriaSeguinte { get; set; }
            public bool IsExigeLimpezaDeLinha { get; set; }
        }
    }

    /// <summary>
    /// Os resumos de todas as versões da grade de sensibilidade.
    /// </summary>
    public class GradesDeSensibilidadeDTO
    {
        public List<GradeDTO> Grades { get; set; } = new List<GradeDTO>();

        public class GradeDTO
        {
            public int Id { get; set; }
            public int NumeroDaVersao { get; set; }
            public DateTime DataEHoraDeCriacao { get; set; }
            public string NomeDoUsuarioCriador { get; set; }
            public bool IsAtiva { get; set; }
        }
    }
}
