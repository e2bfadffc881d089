// Stand-in for the company server: the versions of the line-cleaning sensitivity grid.
using System;
using System.Linq;
using DataTransfer.DTO;

namespace RacoesApi
{
    public static class GradesDeSensibilidade
    {
        private const int InclusaoDeGrade = 1154;

        public static void Registra(Servidor s)
        {
            var d = s.Dados;

            s.Get("RacoesAPI/GradesDeSensibilidade", p => new GradesDeSensibilidadeDTO
            {
                Grades = d.GradesDeSensibilidade.Select(g => new GradesDeSensibilidadeDTO.GradeDTO
                {
                    Id = g.Id, NumeroDaVersao = g.NumeroDaVersao, DataEHoraDeCriacao = g.DataEHoraDeCriacao, NomeDoUsuarioCriador = g.NomeDoUsuarioCriador, IsAtiva = g == vigente(d)
                }).ToList()
            });

            // A new version, not saved: every ordered pair of feed categories, with the flags of the version in force.
            s.Get("RacoesAPI/GradesDeSensibilidade/CriaGrade", p =>
            {
                s.ExigePermissao(InclusaoDeGrade);
                var atual = vigente(d);
                return new GradeDeSensibilidadeDTO
                {
                    NumeroDaVersao = (atual?.NumeroDaVersao ?? 0) + 1, DataEHoraDeCriacao = DateTime.Now, NomeDoUsuarioCriador = s.Usuario.Nome,
                    Sensibilidades = d.CategoriasDeRacoes.SelectMany(a => d.CategoriasDeRacoes.Where(b => b.Id != a.Id).Select(b => new GradeDeSensibilidadeDTO.SensibilidadeDTO
                    {
                        CategoriaAnterior = a, CategoriaSeguinte = b,
                        IsExigeLimpezaDeLinha = atual?.Sensibilidades.Any(x => x.CategoriaAnterior.Id == a.Id && x.CategoriaSeguinte.Id == b.Id && x.IsExigeLimpezaDeLinha) == true
                    })).ToList()
                };
            });

            s.Get("RacoesAPI/GradesDeSensibilidade/Grade", p => marca(d, d.GradesDeSensibilidade.FirstOrDefault(g => g.Id == int.Parse(p[0]))));

            s.Get("RacoesAPI/GradesDeSensibilidade/GradeVigente", p => marca(d, vigente(d)));

            s.Post<GradeDeSensibilidadeDTO>("RacoesAPI/GradesDeSensibilidade/SalvaGrade", grade =>
            {
                s.ExigePermissao(InclusaoDeGrade);
                if (grade.Id == 0)
                {
                    grade.Id = d.GradesDeSensibilidade.Select(g => g.Id).DefaultIfEmpty().Max() + 1;
                    grade.NumeroDaVersao = d.GradesDeSensibilidade.Select(g => g.NumeroDaVersao).DefaultIfEmpty().Max() + 1;
                }
                else
                    d.GradesDeSensibilidade.RemoveAll(g => g.Id == grade.Id);
                d.GradesDeSensibilidade.Add(grade);
                return new IdentificadorDTO { Id = grade.Id, TimeStamp = d.NovaMarca() };
            });
        }

        // The newest version is the one in force.
        private static GradeDeSensibilidadeDTO vigente(Dados d) => d.GradesDeSensibilidade.OrderByDescending(g => g.NumeroDaVersao).FirstOrDefault();

        private static GradeDeSensibilidadeDTO marca(Dados d, GradeDeSensibilidadeDTO grade)
        {
            if (grade != null)
                grade.IsAtiva = grade == vigente(d);
            return grade;
        }
    }
}
