// The pages' client script, IB.GUI/web/IB.js, run on a page and its popup modelled as plain objects.
const test = require('node:test');
const assert = require('node:assert');
const fs = require('fs');
const vm = require('vm');
const script = fs.readFileSync(__dirname + '/../IB.GUI/web/IB.js', 'utf8');

function formulario() {
  return { elements: { hiddenCpf: { value: '' }, txtConta: { value: '' } }, hiddenConfirmaExclusao: { value: '' },
    submetido: false, submit() { this.submetido = true; } };
}

function janela(search, opener, resposta) {
  const contexto = { URLSearchParams, confirm: () => resposta, document: { forms: [formulario()] }, abertas: [] };
  contexto.window = { location: { search }, opener, open: (url) => contexto.abertas.push(url),
    close: () => { contexto.fechada = true; } };
  vm.createContext(contexto);
  vm.runInContext(script, contexto);
  return contexto;
}

test('PopUpClienteCondicional puts a typed CPF in the field, else opens the search by name', () => {
  const pagina = janela('', null);
  vm.runInContext("PopUpClienteCondicional('52998224725', false, true, 'window.opener.document.forms[0].hiddenCpf')", pagina);
  assert.strictEqual(pagina.document.forms[0].elements.hiddenCpf.value, '52998224725');
  assert.strictEqual(pagina.abertas.length, 0);

  vm.runInContext("PopUpClienteCondicional('', false, true, 'window.opener.document.forms[0].hiddenCpf')", pagina);
  assert.match(pagina.abertas[0], /^PesquisarCliente\.aspx\?campo=window\.opener\.document\.forms%5B0%5D\.hiddenCpf&submit=true$/);
});

test('PopUpContaIncondicional opens the account list of the agency typed', () => {
  const pagina = janela('', null);
  vm.runInContext("PopUpContaIncondicional('2', 'false', 'window.opener.document.forms[0].txtConta')", pagina);
  assert.match(pagina.abertas[0], /^PesquisarConta\.aspx\?.*&submit=false&agencia=2$/);
});

test('Selecionar fills the opener field, submits the opener only when asked, and closes', () => {
  const opener = { document: { forms: [formulario()] } };
  const popup = janela('?campo=window.opener.document.forms%5B0%5D.txtConta&submit=false', opener);
  vm.runInContext("Selecionar('200')", popup);
  assert.strictEqual(opener.document.forms[0].elements.txtConta.value, '200');
  assert.strictEqual(opener.document.forms[0].submetido, false);
  assert.ok(popup.fechada);

  vm.runInContext("Selecionar('52998224725')", janela('?campo=window.opener.document.forms%5B0%5D.hiddenCpf&submit=true', opener));
  assert.strictEqual(opener.document.forms[0].elements.hiddenCpf.value, '52998224725');
  assert.ok(opener.document.forms[0].submetido);
});

test('ConfirmarExclusao marks the deletion only when the user says yes', () => {
  const nao = janela('', null, false), sim = janela('', null, true);
  vm.runInContext('ConfirmarExclusao()', nao);
  vm.runInContext('ConfirmarExclusao()', sim);
  assert.strictEqual(nao.document.forms[0].hiddenConfirmaExclusao.value, '');
  assert.strictEqual(sim.document.forms[0].hiddenConfirmaExclusao.value, 'sim');
});
