// Stand-in for the company server: the veterinary prescriptions of medicines for feeds, with the
// dosings that used them, and the shared documents attached to them.
using System;
using System.Linq;
using DataTransfer.DTO;
using Newtonsoft.Json;

namespace RacoesApi
{
    public static class Prescricoes
    {
        private const string Origem = "PRESCRIÇÕES DE MEDICAMENTOS PARA RAÇÕES";

        public static void Registra(Servidor s)
        {
            var d = s.Dados;

            s.Get("RacoesAPI/PrescricoesDeMedicamentosParaRacoes/ListaArvore", p => Planos.Arvore(d.Prescricoes.Select(x => x.DataDeEmissao), false));

            s.Post<BasicPeriodoDTO>("RacoesAPI/PrescricoesDeMedicamentosParaRacoes/ListaSumarios", periodo => d.Prescricoes
                .Where(x => x.DataDeEmissao.Date >= periodo.DataInicial.Date && x.DataDeEmissao.Date <= periodo.DataFinal.Date)
                .OrderBy(x => x.DataDeEmissao).ThenBy(x => x.Id).Select(x => Completa(d, x))
                .Select(x => new SumarioDePrescricaoDeMedicamentosParaRacaoDTO
                {
                    Id = x.Id, DataDeEmissao = x.DataDeEmissao, NomeDoVeterinario = x.Veterinario.Nome, NomeDaRacao = x.Racao.Nome, NomeDaGranja = x.Granja.Nome,
                    QuantidadeDeRacao = x.QuantidadeDeRacao, DiasDeValidade = x.DiasDeValidade
                }).ToList());

            s.Get("RacoesAPI/PrescricoesDeMedicamentosParaRacoes/Prescricao", p => d.Prescricoes.Where(x => x.Id == int.Parse(p[0])).Select(x => Completa(d, x)).FirstOrDefault());

            s.Post<PrescricaoDeMedicamentosParaRacaoDTO>("RacoesAPI/PrescricoesDeMedicamentosParaRacoes/SalvaPrescricao", prescricao =>
            {
                if (prescricao.Veterinario == null)
                    throw new RecusaException("Veterinário não informado!");
                if (prescricao.DataDeEmissao == DateTime.MinValue)
                    throw new RecusaException("Data de emissão não informada!");
                if (prescricao.Racao == null)
                    throw new RecusaException("Ração não informada!");
                if (prescricao.Granja == null)
                    throw new RecusaException("Granja não informada!");
                if (prescricao.DiasDeValidade <= 0)
                    throw new RecusaException("Dias de validade não informados!");
                if (!prescricao.MedicamentosPrescritos.Any())
                    throw new RecusaException("Nenhum medicamento prescrito!");
                var nova = prescricao.Id == 0;
                if (nova)
                    prescricao.Id = d.Prescricoes.Select(x => x.Id).DefaultIfEmpty().Max() + 1;
                else if (d.Prescricoes.RemoveAll(x => x.Id == prescricao.Id) == 0)
                    throw new RecusaException("Prescrição não encontrada!");
                var proximo = d.Prescricoes.SelectMany(x => x.MedicamentosPrescritos).Select(m => m.Id).DefaultIfEmpty().Max();
                foreach (var medicamento in prescricao.MedicamentosPrescritos.Where(m => m.Id == 0))
                    medicamento.Id = ++proximo;
                prescricao.Anexos.Clear();
                prescricao.MedicamentosPrescritos.ForEach(m => m.Dosagens.Clear());
                d.Prescricoes.Add(prescricao);
                Planos.RegistraTransacao(s, Origem, prescricao.Id, nova ? "Inclusão" : "Alteração");
                return new IdentificadorDTO { Id = prescricao.Id, TimeStamp = d.NovaMarca() };
            });

            s.Post<int>("RacoesAPI/PrescricoesDeMedicamentosParaRacoes/ExcluiPrescricao", id =>
            {
                if (d.Dosagens.Any(x => x.Prescricao?.Id == id))
                    throw new RecusaException("Prescrição já utilizada em dosagens!");
                if (d.Prescricoes.RemoveAll(x => x.Id == id) == 0)
                    throw new RecusaException("Prescrição não encontrada!");
                d.Documentos.RemoveAll(x => x.Origem == Origem && x.IdOrigem == id);
                Planos.RegistraTransacao(s, Origem, id, "Exclusão");
                return null;
            });

            s.Get("RacoesAPI/PrescricoesDeMedicamentosParaRacoes/Anexo", p => d.Documentos.FirstOrDefault(x => x.Id == int.Parse(p[0])));

            s.Post<int>("RacoesAPI/PrescricoesDeMedicamentosParaRacoes/ExcluiAnexo", id =>
            {
                if (d.Documentos.RemoveAll(x => x.Id == id) == 0)
                    throw new RecusaException("Anexo não encontrado!");
                return null;
            });

            s.Post<DocumentoCompartilhadoDTO>("AdministracaoAPI/DocumentosCompartilhados/Importa", documento =>
            {
                documento.Id = d.Documentos.Select(x => x.Id).DefaultIfEmpty().Max() + 1;
                d.Documentos.Add(documento);
                return new IdentificadorDTO { Id = documento.Id };
            });
        }

        /// <summary>
        /// Uma cópia da prescrição com os nomes, as dosagens que usaram cada medicamento e os anexos.
        /// </summary>
        public static PrescricaoDeMedicamentosParaRacaoDTO Completa(Dados d, PrescricaoDeMedicamentosParaRacaoDTO gravada)
        {
            var copia = JsonConvert.DeserializeObject<PrescricaoDeMedicamentosParaRacaoDTO>(JsonConvert.SerializeObject(gravada));
            copia.Veterinario.Nome = d.ClientesFornecedores.FirstOrDefault(c => c.Id == copia.Veterinario.Id)?.Nome;
            copia.Racao.Nome = d.NomeDoItem(copia.Racao.Id);
            copia.Granja.Nome = d.NomeDaGranja(copia.Granja.Id);
            foreach (var medicamento in copia.MedicamentosPrescritos)
            {
                medicamento.Medicamento.Nome = d.NomeDoItem(medicamento.Medicamento.Id);
                medicamento.Dosagens = d.Dosagens.Where(dosagem => dosagem.Prescricao?.Id == copia.Id)
                    .SelectMany(dosagem => dosagem.MedicamentosDosados.Where(m => m.Medicamento.Id == medicamento.Medicamento.Id).Select(m => new PrescricaoDeMedicamentosParaRacaoDTO.DosagemDTO
                    {
                        DataDeProducao = d.PlanosDiarios.FirstOrDefault(p => p.Itens.Any(i => i.Id == dosagem.Batelada.Id / 100))?.DataDeProducao ?? DateTime.MinValue, NumeroDaBatelada = dosagem.Batelada.Numero, NomeDaGranja = dosagem.Granja?.Nome,
                        InclusaoEfetivaKgTotal = m.InclusaoEfetivaKgTotal
                    })).ToList();
            }
            copia.Anexos = d.Documentos.Where(a => a.Origem == Origem && a.IdOrigem == copia.Id)
                .Select(a => new PrescricaoDeMedicamentosParaRacaoDTO.AnexoDTO { Id = a.Id, Nome = a.Nome, Extensao = a.Extensao }).ToList();
            return copia;
        }
    }
}
